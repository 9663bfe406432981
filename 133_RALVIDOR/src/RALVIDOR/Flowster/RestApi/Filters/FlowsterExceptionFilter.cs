/*
 * Turns exceptions thrown by MVC actions into a JSON body of the form {"error": message}, with the
 * status picked by the exception's exact type. UnauthorizedAccessException gives 401,
 * NotImplementedException gives 501 with a fixed generic message, and anything else gives 500 with
 * the exception's own message.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Filters;
using Newtonsoft.Json;
using System;
using System.Net;

namespace RALVIDOR.Flowster.RestApi.Filters
{
    public class FlowsterExceptionFilter : IExceptionFilter
    {
        public void OnException(ExceptionContext context)
        {
            try
            {
                HttpStatusCode status = HttpStatusCode.InternalServerError;
                string message = string.Empty;

                // The test compares exact types, so a subclass of UnauthorizedAccessException gets
                // 500 and its own message, not 401.
                var exceptionType = context.Exception.GetType();
                if (exceptionType == typeof(UnauthorizedAccessException))
                {
                    message = "Unauthorized Access";
                    status = HttpStatusCode.Unauthorized;
                }
                else if (exceptionType == typeof(NotImplementedException))
                {
                    message = "A server error occurred.";
                    status = HttpStatusCode.NotImplemented;
                }
                else if (exceptionType == typeof(FlowsterException))
                {
                    message = context.Exception.Message.ToString();
                    status = HttpStatusCode.InternalServerError;
                }
                else
                {
                    message = context.Exception.Message;
                    status = HttpStatusCode.InternalServerError;
                }

                // Marking the exception handled stops MVC from rethrowing it to outer middleware
                // such as ErrorHandlingMiddleware.
                context.ExceptionHandled = true;

                var response = context.HttpContext.Response;
                response.StatusCode = (int)status;
                response.ContentType = "application/json";

                // An anonymous object gives the body a single "error" property.
                var result = JsonConvert.SerializeObject(new { error = message });
                response.WriteAsync(result);
            }
            catch (Exception)
            {
            }
        }
    }
}

/*
 * Adds ErrorHandlingMiddleware, which only catches exceptions from components registered after
 * this call.
 */
using Microsoft.AspNetCore.Builder;

namespace RALVIDOR.Flowster.RestApi.Middlewares.ErrorHandlingMiddleware
{
    public static class ErrorHandlingMiddlewareExtension
    {
        public static IApplicationBuilder UseErrorHandling(this IApplicationBuilder builder)
        {
            return builder.UseMiddleware<ErrorHandlingMiddleware>();
        }
    }
}

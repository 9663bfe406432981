/*
 * Guards page requests by session state and access-token expiry before passing them on. Paths are
 * matched by lowercase substring against a list of protected areas. A session with no UserHeader
 * must have a Token. Otherwise the access token from app settings must not expire within a minute.
 * AJAX requests that fail get a bare 401 and the pipeline stops. Other failing requests are
 * rewritten and redirected to /Account, then still passed on. An admin check can set status 452
 * afterwards.
 */
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Services.Extensions;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Middlewares
{
    public class ExpiredTokenMIddleware
    {
        private readonly RequestDelegate _next;

        public ExpiredTokenMIddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext httpContext)
        {
            Console.WriteLine(string.Format("Request for {0} received ({1} bytes)", httpContext.Request.Path, httpContext.Request.ContentLength.GetValueOrDefault()));

            string userHeader = httpContext.Session.GetString("UserHeader");

            // Matching is by substring, so "/home" also matches "/adminhome" and any path
            // containing those letters.
            List<string> controllersList = new List<string> { "/adminhome", "/reporting", "/settings",
            "/history", "/home", "/inbox","/taskscheduled", "/tasks", "/account/getxtenantid", "/dashboard",  };

            // When UserHeader is missing but a Token exists, no expiry check runs, because the
            // token branch below is an else-if.
            if (userHeader == null && controllersList.Any(x => httpContext.Request.Path.ToString().ToLower().Contains(x)))
            {
                string approvalToken = httpContext.Session.GetString("Token");
                if (approvalToken == null)
                {
                    Console.WriteLine("Found null session..." + httpContext.Request.Path);
                    if (httpContext.Request.Headers["X-Requested-With"] == "XMLHttpRequest")
                    {
                        httpContext.Response.StatusCode = 401;
                        return;
                    }

                    else if (System.Globalization.CultureInfo.InvariantCulture.CompareInfo.IndexOf(httpContext.Request.Path.ToString(),
                        "/Settings/GetCurrentLoginformAppearanceStyle", System.Globalization.CompareOptions.IgnoreCase) < 0)
                    {
                        // The path is rewritten as well as redirected, so the rest of the pipeline
                        // handles this request as /Account.
                        httpContext.Request.Path = "/Account";
                        httpContext.Response.Redirect("/Account");
                    }
                }
            }
            else if (controllersList.Any(x => httpContext.Request.Path.ToString().ToLower().Contains(x)))
            {
                Console.WriteLine("Verify token..." + httpContext.Request.Path);
                var appSettings = httpContext.GetAppSettings();
                if (appSettings != null && appSettings.AccessToken != null)
                {
                    var token = appSettings.AccessToken;

                    JwtSecurityTokenHandler jwthandler = new JwtSecurityTokenHandler();

                    // ReadToken only parses the JWT without validating its signature; here only
                    // ValidTo is used.
                    var jwttoken = jwthandler.ReadToken(token);
                    var expDate = jwttoken.ValidTo;

                    // Expired token
                    if (expDate < DateTime.UtcNow.AddMinutes(1))
                    {
                        Console.WriteLine("Token expired..." + httpContext.Request.Path);
                        if (httpContext.Request.Headers["X-Requested-With"] == "XMLHttpRequest")
                        {
                            httpContext.Response.StatusCode = 401;
                            return;
                        }

                        httpContext.Request.Path = "/Account";
                        httpContext.Response.Redirect("/Account");
                    }
                }
            }

            try
            {
                // Only requests reached from a page whose Referer contains isAdmin=true are
                // checked for admin permission.
                bool hasAdminReferer = httpContext.Request.Headers.ContainsKey("Referer") && httpContext.Request.Headers.Count > 0 && httpContext.Request.Headers["Referer"][0].Contains("isAdmin=true");
                List<string> adminControllersList = new List<string> { "/adminhome", "/reporting", "/settings"};
                bool hasAdminControllers = adminControllersList.Any(x => httpContext.Request.Path.ToString().ToLower().Contains(x));
                if (hasAdminReferer && hasAdminControllers)
                {
                    string sessionPermission = httpContext.Session.GetString("Permission");
                    if (sessionPermission == null)
                    {
                        // The admin-theme endpoint is exempt so the page can style itself before a
                        // permission exists. Every other admin path without a session Permission
                        // gets status 452, and the request still continues down the pipeline.
                        if (httpContext.Request.Path.ToString().ToLower() != "/settings/getadmintheme" ) 
                        {
                            httpContext.Response.StatusCode = 452;
                        }

                        
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors in the admin check are logged and swallowed, so the request always
                // reaches the next middleware.
                await LogExceptionExtension.LogFlowsterException(exc, httpContext);
            }


            await _next(httpContext);
        }
    }
}

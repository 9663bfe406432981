using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using RALVIDOR.Flowster.Web.Infrastructure.Models;
using RALVIDOR.Flowster.Web.Infrastructure.Options;
using RALVIDOR.Flowster.Web.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;

namespace Web.Controllers
{
    /// <summary>
    /// The sign-in page (the cookie scheme's LoginPath). A user name and password are exchanged
    /// for the REST API's token (api/Jwt), the tenant the portal may sign the user in to is asked
    /// for (LogonTenant, by the portal's client hash), and the session then holds what the other
    /// controllers read: AppSettings (token, tenant, user), userID, shortUsername, domain,
    /// UserHeader, isAdmin and isSuperAdmin.
    /// </summary>
    public class AccountController : Controller
    {
        private readonly IAuthService _authService;
        private readonly IUserService _userService;
        private readonly ISessionService _sessionService;
        private readonly RestApiOptions _apiOptions;
        private readonly IConfiguration _configuration;

        public AccountController(IAuthService authService, IUserService userService, ISessionService sessionService,
            IOptions<RestApiOptions> apiOptions, IConfiguration configuration)
        {
            _authService = authService;
            _userService = userService;
            _sessionService = sessionService;
            _apiOptions = apiOptions.Value;
            _configuration = configuration;
        }

        [HttpGet]
        public IActionResult Index()
        {
            return View("Index", new CredentialsVM());
        }

        [HttpGet]
        public IActionResult Login()
        {
            return View("Index", new CredentialsVM());
        }

        [HttpPost]
        public async Task<IActionResult> Index(CredentialsVM credentials)
        {
            if (string.IsNullOrEmpty(credentials?.Username) || string.IsNullOrEmpty(credentials.Password))
            {
                ModelState.AddModelError(string.Empty, "Enter your user name and password.");
                return View("Index", credentials ?? new CredentialsVM());
            }

            var response = await _authService.GetTokenAsync(credentials.Username, credentials.Password);
            JWTToken token = response.Token;
            if (token == null)
            {
                ModelState.AddModelError(string.Empty, response.Exception ?? "Invalid credentials");
                return View("Index", credentials);
            }

            var tenant = await _authService.LogonTenant(token.Domain + "\\" + token.UserName, _apiOptions.ClientHash);
            if (tenant == null || !tenant.Item2)
            {
                ModelState.AddModelError(string.Empty, "You may not sign in to this portal.");
                return View("Index", credentials);
            }

            var appSettings = new AppSettings
            {
                Expiration = token.ExpiresIn,
                TenantId = tenant.Item1,
                Domain = token.Domain,
                UserName = token.UserName,
                ClientHash = _apiOptions.ClientHash,
                AccessToken = token.AccessToken
            };
            _sessionService.SetValueForKey<AppSettings>("AppSettings", appSettings);
            _sessionService.SetValueForKey<string>("domain", token.Domain);
            _sessionService.SetValueForKey<string>("shortUsername", token.UserName);
            _sessionService.SetValueForKey<string>("Username", token.UserName);
            _sessionService.SetValueForKey<string>("UserHeader", token.DisplayName ?? token.UserName);
            _sessionService.SetValueForKey<string>("UserTooltip", token.Domain + "\\" + token.UserName);
            _sessionService.SetValueForKey<int>("TenantId", tenant.Item1);
            _sessionService.SetValueForKey<int>("sessionTimeoutMinutes", _configuration.GetValue<double>("SessionTimeout"));

            // The clients built for this request still carry the signed-out settings: they are
            // pointed at the signed-in user's token and tenant.
            var userClient = (IHttpClientService)_userService;
            userClient.SetHeaders("X-Tenant-Id", tenant.Item1.ToString());
            userClient.SetHeaders("UserName", token.UserName);
            userClient.SetHeaders("Domain", token.Domain);
            userClient.SetHeaders("Authorization", "Bearer " + token.AccessToken);

            int userId = await _userService.GetGroupChildIdAsync(token.UserName, token.Domain);
            HttpContext.Session.SetInt32("userID", userId);
            HttpContext.Session.SetObjectAsJson("isAdmin", await _userService.IsUserAdminInGroupAsync(token.Domain + "\\" + token.UserName));
            bool isSuperAdmin = await _userService.IsUserSuperAdmin(token.UserName, token.Domain);
            HttpContext.Session.SetObjectAsJson("isSuperAdmin", isSuperAdmin);
            HttpContext.Session.SetObjectAsJson("IsUserSuperAdminOrMaster", isSuperAdmin);
            // The user's groups (with their parents) and directory group names, which the task pages match rights against.
            HttpContext.Session.SetObjectAsJson("userGroups", await _userService.GetGroupsForUser(token.UserName, true, token.Domain));
            HttpContext.Session.SetObjectAsJson("groupsByUser", await _userService.GetADGroupsByUsername(token.UserName, token.Domain));

            var claims = new List<Claim>
            {
                new Claim(ClaimTypes.NameIdentifier, token.UserName),
                new Claim(ClaimTypes.Name, token.UserName)
            };
            await HttpContext.SignInAsync(CookieAuthenticationDefaults.AuthenticationScheme,
                new ClaimsPrincipal(new ClaimsIdentity(claims, CookieAuthenticationDefaults.AuthenticationScheme)),
                new AuthenticationProperties { IsPersistent = true });

            return RedirectToAction("Index", "Inbox");
        }

        public async Task<IActionResult> Logout()
        {
            HttpContext.Session.Clear();
            await HttpContext.SignOutAsync(CookieAuthenticationDefaults.AuthenticationScheme);
            return RedirectToAction("Index");
        }

        [HttpGet]
        public JsonResult GetXTenantId()
        {
            return Json(_authService.GetXTenantId());
        }
    }
}

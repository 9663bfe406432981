/*
 * Handles token links for approving or denying a request. Index normalizes the token, applies the
 * token user's language, resolves the tenant and enforces login if the token requires it. It then
 * authenticates the token through the "Token" scheme, signs in a five-minute "TokenCookie"
 * session, and redirects to Approve, Deny or ApproveWithValues based on the approval kind the
 * service reports and the requested type. Those actions require that cookie. Before calling the
 * approval service, which doubles as its HTTP client, they set its X-Tenant-Id header. Most
 * failures redirect to Error, which shows a localized message chosen by key.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.UserLanguageDtos;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Web.Models;
using Resources = RALVIDOR.Flowster.Web.Resources;

namespace Web.Controllers
{
    public class ApprovalController : Controller
    {
        private readonly IApprovalService _approvalService;
        private readonly ILogger<ApprovalController> _logger;
        private readonly IInboxService _inboxService;
        private readonly ITasksService _tasksService;
        private readonly IUserService _userService;

        public ApprovalController(
            IApprovalService approvalService,
            ILogger<ApprovalController> logger,
            IInboxService inboxService,
            ITasksService tasksService,
            IUserService userService)
        {
            _approvalService = approvalService;
            _logger = logger;
            _inboxService = inboxService;
            _tasksService = tasksService;
            _userService = userService;
        }

        /// <summary>
        /// Open to anonymous users; type 0 asks to approve and any other value asks to deny. A
        /// blank token gives BadRequest, while an unknown tenant, another user's token, failed
        /// token authentication or an unknown approval kind redirect to Error.
        /// </summary>
        [AllowAnonymous]
        public async Task<IActionResult> Index([FromQuery]string encrypted, [FromQuery]int type)
        {
            // Turns spaces back into '+': "a b" encodes to "a+b", which UnescapeDataString leaves
            // as is, while other characters round-trip unchanged. This undoes query decoding of
            // '+' into space.
            encrypted = WebUtility.UrlEncode(encrypted);
            encrypted = encrypted == null ? null : Uri.UnescapeDataString(encrypted);

            if (string.IsNullOrWhiteSpace(encrypted))
            {
                return BadRequest();
            }

            // Runs first, so the error or login page that may follow already uses the culture it
            // sets.
            await OverrideLanguageWithUserSelection(encrypted);

            int tenantId = await _approvalService.GetTokenTenantAsync(encrypted);
            
            // -1 is how GetTokenTenantAsync reports a token it cannot place.
            if (tenantId == -1)
            {
                return RedirectToAction(nameof(ApprovalController.Error), new { error = "InvalidToken"});
            }

            // The approval service must also implement IHttpClientService; otherwise 'as' gives
            // null and the SetHeaders call below throws.
            var httpClientService = _approvalService as IHttpClientService;

            bool requireAuth = await _approvalService.HasRequestUserAuth(encrypted);

            if (requireAuth)
            {
                int userId = HttpContext.Session.GetInt32("userID") ?? -1;

                if (HttpContext.Session.GetString("UserHeader") == null || userId == -1)
                {
                    // Keeps the token and type in the session under RedirectToApproval before
                    // sending the user to log in.
                    HttpContext.Session.SetObjectAsJson("RedirectToApproval", (encrypted, type));
                    return RedirectToAction("Login", "Account");
                }

                if (!String.IsNullOrWhiteSpace(encrypted) && userId != -1)
                {
                    int encryptedUserId = await _approvalService.GetUserIdAsync(encrypted);
                    // A token user id of 0 lets any logged-in user continue; any other id must
                    // match the session's userID.
                    if (encryptedUserId != 0 && encryptedUserId != userId)
                    {

                        return RedirectToAction(nameof(ApprovalController.Error), new { error = "NoRightsToApprove" });
                    }
                }
            }

            httpClientService.SetHeaders("X-Tenant-Id", tenantId.ToString());
            // Presents the token on the current request for the "Token" scheme; Add throws if an
            // Authorization header is already present.
            HttpContext.Request.Headers.Add("Authorization", "Token " + encrypted);

            AuthenticateResult authResult = await HttpContext.AuthenticateAsync("Token");
            if(!authResult.Succeeded)
            {
                return RedirectToAction(nameof(ApprovalController.Error), new { error = "InvalidToken" });
            }

            var claims = new List<System.Security.Claims.Claim>
            {
                new System.Security.Claims.Claim("Auth", encrypted)
            };

            // Non-persistent cookie holding one "Auth" claim with the token and valid for five
            // minutes, so the redirect target must be reached within that window.
            await HttpContext.SignInAsync(
                scheme: "TokenCookie",
                principal: new System.Security.Claims.ClaimsPrincipal(
                    new System.Security.Claims.ClaimsIdentity(
                        claims,
                        authenticationType: "TokenCookie")),
                properties: new AuthenticationProperties()
                {
                    IsPersistent = false,
                    ExpiresUtc = DateTime.UtcNow.AddMinutes(5)
                });

            HttpContext.Session.SetString("Token", encrypted);
            // Only results 0 and 1 are handled. For example, result 1 with type 0 leads to
            // ApproveWithValues when the approval has values and to Approve otherwise, while any
            // non-zero type goes to Deny.
            int approvalType = await _approvalService.VerifyAsync(encrypted);

            switch (approvalType)
            {
                case 0: //approve/deny
                {
                    if(type == 0)
                    {
                        return RedirectToAction(nameof(ApprovalController.Approve), new { encrypted, tenantId });
                    }
                    return RedirectToAction(nameof(ApprovalController.Deny), new { encrypted, tenantId });
                }

                case 1: //approve with values/deny
                {
                    if(type == 0)
                    {
                        bool isWithValues = await _approvalService.IsApprovalWithValuesAsync(encrypted);
                        if (isWithValues)
                        {
                            return RedirectToAction(nameof(ApprovalController.ApproveWithValues), new { encrypted, tenantId });
                        }
                        return RedirectToAction(nameof(ApprovalController.Approve), new { encrypted, tenantId });
                    }
                    return RedirectToAction(nameof(ApprovalController.Deny), new { encrypted, tenantId });
                }

                default: //catch all errors
                    return RedirectToAction(nameof(ApprovalController.Error), new { error = "InvalidToken" });
            }
        }

        /// <summary>
        /// Approves at once on GET with an empty comment and no parameters. A failed call adds the
        /// localized InvalidToken message to ModelState, and the same view is still rendered.
        /// </summary>
        [Authorize(AuthenticationSchemes = "TokenCookie")]
        public async Task<IActionResult> Approve(string encrypted, int tenantId)
        {
            //make sure to overwrite whatever currently the url has, since this could have come
            //from a Deny action
            try
            {
                // Failures here are only logged, and the approval is attempted anyway.
                var httpClientService = _approvalService as IHttpClientService;
                httpClientService.SetHeaders("X-Tenant-Id", tenantId.ToString());
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message, e);
            }

            var approval = new ApprovalVM
            {
                Comment = string.Empty,
                Encrypted = encrypted,
                Parameters = null
            };

            var result = await _approvalService.ApproveAsync(approval);

            if (!result)
            {
                ModelState.AddModelError(string.Empty, Resources.Tasks.ResourceManager.GetString("InvalidToken"));
            }

            return View();
        }

        /// <summary>
        /// Shows the deny form only; nothing is sent to the service until the form is posted.
        /// </summary>
        [Authorize(AuthenticationSchemes = "TokenCookie")]
        public async Task<IActionResult> Deny(string encrypted)
        {
            return View(new DenyObj
            {
                Encrypted = encrypted,
                Comment = String.Empty
            });
        }

        /// <summary>
        /// Takes the tenant from the posted token, since DenyObj carries no tenant id, and sends
        /// the entered comment with the denial.
        /// </summary>
        [HttpPost]
        [Authorize(AuthenticationSchemes = "TokenCookie")]
        public async Task<IActionResult> Deny(DenyObj deny)
        {
            int tenant = await _approvalService.GetTokenTenantAsync(deny.Encrypted);
            
            try
            {
                var httpClientService = _approvalService as IHttpClientService;
                httpClientService.SetHeaders("X-Tenant-Id", tenant.ToString());
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message, e);
            }

            var approvalVm = new ApprovalVM
            {
                Comment = deny.Comment,
                Encrypted = deny.Encrypted,
                Parameters = null
            };

            var result = await _approvalService.DenyAsync(approvalVm);
            if (!result)
            {
                return RedirectToAction(nameof(ApprovalController.Error), new { error = "InvalidToken"});
            }
            return View("Success");
        }

        /// <summary>
        /// Loads the parameters for the token's approval and renders them for input. An approval id
        /// of -1 gives BadRequest, and a null parameter set redirects to Error. Unlike in Approve,
        /// a SetHeaders failure here propagates.
        /// </summary>
        [Authorize(AuthenticationSchemes = "TokenCookie")]
        public async Task<IActionResult> ApproveWithValues(string encrypted, int tenantId)
        {
            var httpClientService = _approvalService as IHttpClientService;
            httpClientService.SetHeaders("X-Tenant-Id", tenantId.ToString());

            int approvalId = await _approvalService.GetApprovalIdtAsync(encrypted);
            if (approvalId == -1)
            {
                return BadRequest();
            }

            if(encrypted != null)
            {
                string identifier = await _approvalService.GetUserIdentifierAsync(encrypted);
                // Sets Username only when the session has none and the identifier is non-empty.
                if(identifier != string.Empty)
                {
                    //make sure we display the right username throughout the approval so override stored values 
                    if (String.IsNullOrWhiteSpace(HttpContext.Session.GetString("Username"))) HttpContext.Session.SetString("Username", identifier);
                }
            }

            ApproveWithValuesVM approveWithValues = await _approvalService.GetAllParamsAsync(approvalId);
            if (approveWithValues != null)
            {
                ViewData["triggerOnEmpty"] = approveWithValues.TriggerOnEmpty;
                ViewData["timestampID"] = approveWithValues.TimestampId;
                ViewData["NotificationText"] = approveWithValues.NotificationText;

                //set the timestamp id in the session in order to retrieve it on post as it is not passed through the form
                HttpContext.Session.SetInt32("timestampID", approveWithValues.TimestampId);

                ViewBag.IsExternal = true;
                return View(approveWithValues);
            }

            return RedirectToAction(nameof(ApprovalController.Error), new { error = "InvalidToken"});
        }

        /// <summary>
        /// Sets the tenant header from the posted token, logging any failure, and renders Success.
        /// </summary>
        [HttpPost]
        [Authorize(AuthenticationSchemes = "TokenCookie")]
        public async Task<IActionResult> ApproveWithValuesAsync(string encrypted)
        {
            int tenant = await _approvalService.GetTokenTenantAsync(encrypted);
            
            try
            {
                var httpClientService = _approvalService as IHttpClientService;
                httpClientService.SetHeaders("X-Tenant-Id", tenant.ToString());
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message, e);
            }
            return View("Success");
        }

        [Authorize(AuthenticationSchemes = "TokenCookie")]
        public async Task<IActionResult> Success()
        {
            return View("Success");
        }

        [Authorize(AuthenticationSchemes = "TokenCookie")]
        public async Task<IActionResult> Fail()
        {
            return View("Fail");
        }

        /// <summary>
        /// Open to anyone. The error value is a key in the Tasks resources, such as "InvalidToken"
        /// or "NoRightsToApprove"; GetString returns null for an unknown key.
        /// </summary>
        public async Task<IActionResult> Error(string error)
        {
            //does not seem to be a way to pass a ViewModel inside redirectToAction method signature
            ModelState.AddModelError(string.Empty, Resources.Tasks.ResourceManager.GetString(error));
            return View("Error");
        }

        /// <summary>
        /// Uses the session user, or otherwise the token's user when its id is non-zero. If that
        /// user has a language, it writes a one-year _culture cookie and sets the thread's UI
        /// culture so the current response also uses it. For example, ShortName "de-DE" gives the
        /// cookie value "c=de-DE|uic=de-DE". Always returns true.
        /// </summary>
        private async Task<bool> OverrideLanguageWithUserSelection(string encrypted)
        {
            int userId = HttpContext.Session.GetInt32("userID") ?? -1;
            if (userId == -1 && !String.IsNullOrWhiteSpace(encrypted))
            {
                int encryptedUserId = await _approvalService.GetUserIdAsync(encrypted);
                if (encryptedUserId != 0)
                {
                    userId = encryptedUserId;
                }
            }

            if (userId != -1)
            {
                LanguageDto userLanguage = await GetUserLanguage(userId);
                if (userLanguage != null)
                {
                    // IsEssential lets the cookie bypass consent checks, and SameSite None lets
                    // browsers send it on cross-site requests.
                    Response.Cookies.Append("_culture", CookieRequestCultureProvider.MakeCookieValue(new RequestCulture(userLanguage.ShortName)),
                                new CookieOptions { IsEssential = true, Expires = DateTimeOffset.UtcNow.AddYears(1), SameSite = SameSiteMode.None });

                    Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(userLanguage.ShortName);
                }
            }
            return true;
        }

        /// <summary>
        /// Sends the user id as GroupChildId; the result may be null, which the caller checks.
        /// </summary>
        private async Task<LanguageDto> GetUserLanguage(int userId)
        {
            var model = new UserLanguageDto { GroupChildId = userId };
            var data = await _userService.GetUserLanguage(model);
            return data;
        }
    }

    /// <summary>
    /// Posted deny form carrying the token and the entered comment.
    /// </summary>
    public class DenyObj
    {
        public string Encrypted { get; set; }
        public string Comment { get; set; }
    }
}

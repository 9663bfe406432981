/*
 * Exposes an authenticated, API-explorer-hidden HTTP surface over user settings, mail sending and
 * inbox connection, language lookup, licensing, log clearing, support files, custom themes,
 * redirect settings and an RSA key pair kept in the master database. Nearly every action passes
 * its input straight to one injected service and returns the result. Most actions wrap any failure
 * in a FlowsterException that carries the original message and the original exception as its inner
 * exception. The license actions and the support-file action read the caller's domain and encoded
 * user name from the "Domain" and "UserName" request headers. The RSA key actions bypass the
 * services and read or write AppSetting rows through the master context directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Runtime.ExceptionServices;
using RALVIDOR.Flowster.EmailManagementService;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.SettingService.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using RALVIDOR.Flowster.AuthenticationService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Middlewares;
using System.Security.Cryptography;
using System.Security.Claims;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Licenses;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Mail;
using AutoMapper;
using Microsoft.AspNetCore.Http;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR;
using RALVIDOR.Flowster.RestApi;
using RALVIDOR.Helpers;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using System.Threading.Tasks;
using static Microsoft.AspNetCore.Http.StatusCodes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Redirect;

namespace RestApi.Controllers
{
    /// <summary>
    /// The class-level Authorize makes every action require an authenticated caller unless the
    /// action opts out, and GetRSAKeys is the only action here that does. IgnoreApi keeps these
    /// routes out of generated API descriptions. The Authorize attributes repeated on individual
    /// actions add nothing beyond this class-level rule.
    /// </summary>
    [Route("api/[controller]")]
    [Authorize]
    [ApiExplorerSettings(IgnoreApi = true)]
    public class SettingsController : Controller
    {
        /// <summary>
        /// The service fields are assigned only in the constructor and are never reassigned, even
        /// though only the master context is declared readonly.
        /// </summary>
        private ISettingsService _settingsService;
        private ILanguageManagementService _languageManagementService;
        private IEmailManagementService _emailManagementService;
        private ILicenseManagementService _licenseManagementService;
        private IWFManagementService _wfManagementService;
        private IUserManagementService _userManagementService;
        /// <summary>
        /// Master-database context used directly by ChangeRSAKeys and GetRSAKeys to read and write
        /// AppSetting rows named "KeyPb" and "KeyPv".
        /// </summary>
        private readonly FlowsterMasterContext _flowsterMaster;

        public SettingsController(ISettingsService settingsService, ILanguageManagementService languageManagementService
            , IEmailManagementService emailManagementService, ILicenseManagementService licenseManagementService
            , IWFManagementService wfManagementService, IUserManagementService userManagementService
            , FlowsterMasterContext flowsterMaster)
        {
            _settingsService = settingsService;
            _languageManagementService = languageManagementService;
            _emailManagementService = emailManagementService;
            _licenseManagementService = licenseManagementService;
            _wfManagementService = wfManagementService;
            _userManagementService = userManagementService;
            _flowsterMaster = flowsterMaster;
        }


        [HttpGet("UserSettings/{groupChildId}")]
        public async Task<UserSettingsVM> GetUserSettingsAsync(int groupChildId)
        {
            // The service's result passes through unchanged. Any exception is rethrown as a
            // FlowsterException with the same message and the original as its inner exception, so
            // the original stack stays reachable. The other actions that have a try block follow
            // the same pattern.
            try
            {
                return await _settingsService.GetUserSettingsAsync(groupChildId);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost("UserSettings")]
        public async Task<int> SetUserSettingsAsync([FromBody] UserSettingsVM settings)
        {
            try
            {
                return await _settingsService.SetUserSettingsAsync(settings);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("GetSettingValue")]
        [Authorize]
        public async Task<string> GetSettingValue([FromBody] SettingEnum setting)
        {
            try
            {
                // Only the enum value comes from the request body. The two further arguments are
                // fixed at 0 and an empty string, so callers of this route cannot vary them.
                return await _settingsService.GetSettingValue(setting, 0, "");
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("SendMailWithTranslations")]
        [Authorize]
        public async Task<bool> SendMailWithTranslations([FromBody] SendMailWithTranslationsModel model)
        {
            try
            {
                return await _emailManagementService.SendMailWithTranslations(model);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("SendMail")]
        [Authorize]
        public async Task<bool> SendMail([FromBody] Tuple<string, string, string> mailData)
        {
            try
            {
                // The body is a three-item tuple whose items go to SendMail in order. A body
                // without those items leaves the missing items null, and they are passed through
                // as null.
                return await _emailManagementService.SendMail(mailData.Item1, mailData.Item2, mailData.Item3);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("SendMailSMTP")]
        [Authorize]
        public async Task<bool> SendMailSMTP([FromBody] Tuple<string, string, string, string, string, string, string, Tuple<string, string>> mailData)
        {
            try
            {
                // A Tuple holds at most seven direct items, so the eighth slot (Rest) is itself a
                // Tuple<string, string>. The body therefore carries nine strings, and they are
                // forwarded in order: Item1 to Item7, then Rest.Item1 and Rest.Item2.
                return await _emailManagementService.SendMailSMTP(mailData.Item1, mailData.Item2, mailData.Item3, mailData.Item4, mailData.Item5, mailData.Item6, mailData.Item7, mailData.Rest.Item1, mailData.Rest.Item2);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("SendMailMAPI")]
        [Authorize]
        public async Task<bool> SendMailMAPI([FromBody] Tuple<string, string, string, string, string, string, string, Tuple<string>> mailData)
        {
            try
            {
                // As with SendMailSMTP, the eighth slot nests a one-item tuple, so eight strings
                // reach SendMailMAPI, the last of them being Rest.Item1.
                return await _emailManagementService.SendMailMAPI(mailData.Item1, mailData.Item2, mailData.Item3, mailData.Item4, mailData.Item5, mailData.Item6, mailData.Item7, mailData.Rest.Item1);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("ConnectToInbox")]
        [Authorize]
        public async Task<bool> ConnectToInbox()
        {
            try
            {
                return await _emailManagementService.ConnectToInbox();
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("ConnectToInboxImap4")]
        [Authorize]
        public async Task<bool> ConnectToInboxImap4()
        {
            try
            {
                return await _emailManagementService.ConnectToInboxImap4();
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet("GetLanguageType")]
        public IActionResult GetLanguageType()
        {
            try
            {
                // The service call is waited on synchronously, which is why this action returns
                // IActionResult instead of a Task.
                var langType = _languageManagementService.GetDefaultLanguageShortName().GetAwaiter().GetResult();
                return new OkObjectResult(langType);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpGet("GetEmailForAccount/{account}/{domain}")]
        public async Task<IActionResult> GetEmailForAccountAsync(string account, string domain)
        {
            try
            {
                // Account and domain come from the route path, so a value containing a slash would
                // not bind to a single segment.
                var result = await _emailManagementService.GetEmailForAccount(account, domain);
                return new OkObjectResult(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpGet("GetAccountForAddress/{submitter}/{domain}")]
        public async Task<IActionResult> GetAccountForAddressAsync(string submitter, string domain)
        {
            try
            {
                var result = await _emailManagementService.GetAccountForAddress(submitter, domain);
                return new OkObjectResult(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost("ParseTemplate")]
        public async Task<IActionResult> ParseTemplateAsync([FromBody] ParseTemplateVM viewModel)
        {
            try
            {
                // A missing or zero UserId means "resolve from identifier and domain". For
                // example, a body with UserId null becomes 0 through GetValueOrDefault, so the
                // user id is looked up from UserIdentifier and UserDomain. A body with UserId 5
                // skips the lookup.
                var userId = viewModel.UserId.GetValueOrDefault(0);
                if (userId == 0)
                    userId = await _userManagementService.GetUserIdByIdentifierAndDomain(viewModel.UserIdentifier, viewModel.UserDomain);
                // The resolved user's language is written into the view model before parsing, so
                // any Language value the client sent is overwritten.
                var language = await _languageManagementService.GetUserLanguageShortName(userId);
                viewModel.Language = language;

                var template = _settingsService.ParseTemplateAsync(viewModel);

                return new OkObjectResult(template);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }

        }

        [HttpGet]
        [Route("GetLicenseInfo")]
        [Authorize]
        public async Task<LicenseInfo> GetLicenseInfo()
        {
            try
            {
                return await _licenseManagementService.GetLicenseInfo();
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("UpdateLicenseIfValid")]
        [Authorize]
        public async Task<LicenseInfo> UpdateLicenseIfValid([FromBody] string licenseBody)
        {
            try
            {
                // The license text is handed to the service, which decides validity. The returned
                // info is the response in every outcome; only its Status controls the extra step
                // below.
                var licenseInfo = await _licenseManagementService.UpdateLicenseIfValid(licenseBody);
                if (licenseInfo.Status == LicenseStatusEnum.Licensed)
                {
                    // License info is read again after the update so the dCenterInfo check sees
                    // the newly stored license rather than anything in the update result.
                    LicenseInfo config = await _licenseManagementService.GetLicenseInfo();
                    if (config.dCenterInfo != null && config.dCenterInfo.IsPresent)
                    {
                        string userName = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                        var domain = Request.Headers["Domain"];
                        await _wfManagementService.EnableDcenterLicensedWorkflows(($"{domain}\\{userName}"));
                    }
                }

                return licenseInfo;
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("ClearLicense")]
        [Authorize]
        public async Task<bool> ClearLicense()
        {
            try
            {
                // This calls the controller's own GetLicenseInfo action, so any failure there is
                // already a FlowsterException and gets wrapped a second time by the catch below.
                LicenseInfo config = await GetLicenseInfo();
                if (config.dCenterInfo != null && !config.dCenterInfo.IsPresent)
                {
                    string userName = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                    var domain = Request.Headers["Domain"];
                    await _wfManagementService.DisableDcenterLicensedWorkflows(($"{domain}\\{userName}"));
                }

                // The workflow step runs before the license is cleared, so an exception there
                // leaves the stored license untouched.
                var result = await _licenseManagementService.ClearLicense();
                return result;
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost("SetClientToken")]
        public async Task<IActionResult> SetClientToken([FromBody] ClientSecurityVM clientSecurity)
        {
            try
            {
                var result = await _settingsService.SetClientToken(clientSecurity);
                return new OkObjectResult(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpPost]
        [Route("ClearLogsOlderThan")]
        [Authorize]
        public async Task<bool> ClearLogsOlderThan([FromBody] DateTime untilDate)
        {
            try
            {
                // The cutoff date comes from the JSON body as a single DateTime value, and
                // deciding which log entries qualify is left to the workflow service.
                return await _wfManagementService.ClearLogsOlderThan(untilDate);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("ApplyAutomaticLogClearing")]
        [Authorize]
        public async Task<JsonResult> ApplyAutomaticLogClearing([FromBody] AutomaticLogClearingOptionsVM options)
        {
            // Unlike most actions, this one has no try block, so service exceptions propagate
            // without FlowsterException wrapping. The same holds for GetAutomaticLogClearing and
            // GenerateSupportFile.
            var result = await _settingsService.ApplyAutomaticLogClearing(options);
            return new JsonResult(result);
        }

        [HttpPost]
        [Route("GetAutomaticLogClearing")]
        [Authorize]
        public async Task<JsonResult> GetAutomaticLogClearing()
        {
            var result = await _settingsService.GetAutomaticLogClearing();
            return new JsonResult(result);
        }

        [HttpPost]
        [Route("GenerateSupportFile")]
        public async Task<byte[]> GenerateSupportFile([FromBody] DateTime startDate)
        {
            // The caller's decoded user name, domain header and the running version from
            // GlobalData are passed along with the start date. The returned bytes are serialized
            // by the framework's default output handling for byte arrays.
            string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
            var domain = Request.Headers["Domain"];
            return await _wfManagementService.GenerateSupportFile(startDate, user, domain, GlobalData.Instance.FlowsterVersion);
        }

        [HttpPost]
        [Route("ChangeRSAKeys")]
        public async Task<bool> ChangeRSAKeys()
        {
            try
            {
                // A new RSACryptoServiceProvider generates a fresh key pair. ToXmlString(false)
                // exports only the public parameters, while ToXmlString(true) also includes the
                // private ones, so the second string is a superset of the first.
                var RSA = new System.Security.Cryptography.RSACryptoServiceProvider();
                var publicKey = RSA.ToXmlString(false);
                var privateKey = RSA.ToXmlString(true);
                // Upsert pattern: an existing "KeyPb" row gets its value replaced, otherwise a new
                // row is added. Both paths store the AES-encrypted XML under the same key taken
                // from Globals.
                var settingPb = await _flowsterMaster.AppSetting.FirstOrDefaultAsync(x => x.Name == "KeyPb");
                if (settingPb != null)
                    settingPb.Value = Encrypt.WithAES(publicKey, Globals.GetString(Globals.lsb));
                else
                {
                    AppSetting newSet = new AppSetting();
                    newSet.Name = "KeyPb";
                    newSet.Value = Encrypt.WithAES(publicKey, Globals.GetString(Globals.lsb));
                    _flowsterMaster.AppSetting.Add(newSet);
                }

                // Same upsert for the private-key row "KeyPv", encrypted with the same key as the
                // public row.
                var settingPv = await _flowsterMaster.AppSetting.FirstOrDefaultAsync(x => x.Name == "KeyPv");
                if (settingPv != null)
                    settingPv.Value = Encrypt.WithAES(privateKey, Globals.GetString(Globals.lsb));
                else
                {
                    AppSetting newSet = new AppSetting();
                    newSet.Name = "KeyPv";
                    newSet.Value = Encrypt.WithAES(privateKey, Globals.GetString(Globals.lsb));
                    _flowsterMaster.AppSetting.Add(newSet);
                }
                // Both rows are tracked changes until this single SaveChangesAsync, so the two
                // updates or inserts are sent together. If it throws, neither key is persisted by
                // this call.
                await _flowsterMaster.SaveChangesAsync();
                return true;
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [AllowAnonymous]
        [HttpGet]
        [Route("GetRSAKeys")]
        public async Task<Tuple<string, string>> GetRSAKeys()
        {
            try
            {
                // Each setting is queried separately by name. A pair is returned only when both
                // rows exist, and the values are returned exactly as stored, still encrypted.
                var settingPb = await _flowsterMaster.AppSetting.FirstOrDefaultAsync(x => x.Name == "KeyPb");
                var settingPv = await _flowsterMaster.AppSetting.FirstOrDefaultAsync(x => x.Name == "KeyPv");
                if (settingPb != null && settingPv != null)
                    return new Tuple<string, string>(settingPb.Value, settingPv.Value);
                // A missing row of either kind yields null rather than an error.
                return null;
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet("GetCustomThemeStyle/{userId}/{type}")]
        public async Task<IActionResult> GetCustomThemeStyle(int? userId, CustomThemeType type)
        {
            try
            {
                // Route values are copied into a view model so the service receives the same shape
                // that SetCustomTheme takes from a request body. The userId is nullable, so the
                // model can carry no user.
                var theme = new CustomThemeVM
                {
                    Type = type,
                    UserId = userId
                };
                var result = await _settingsService.GetCustomThemeStyle(theme);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost("SetCustomTheme")]
        public async Task<IActionResult> SetCustomTheme([FromBody] CustomThemeVM theme)
        {
            try
            {
                var result = await _settingsService.SetCustomTheme(theme);
                // ObjectResult is created without an explicit status code, so the framework
                // responds with its default success status, as OkObjectResult would.
                return new ObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpDelete("ClearCustomTheme/{userId}/{type}")]
        public async Task<IActionResult> ClearCustomTheme(int? userId, CustomThemeType type)
        {
            try
            {
                // Same route-to-model mapping as GetCustomThemeStyle, here used to identify which
                // theme to clear.
                var theme = new CustomThemeVM
                {
                    Type = type,
                    UserId = userId
                };
                var result = await _settingsService.ClearCustomTheme(theme);
                return new ObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet("HasCustomThemeStyle/{userId}/{type}")]
        public async Task<IActionResult> HasCustomThemeStyle(int? userId, CustomThemeType type)
        {
            try
            {
                // Same mapping again. The service decides presence, and the result is returned
                // as-is.
                var theme = new CustomThemeVM
                {
                    Type = type,
                    UserId = userId
                };
                var result = await _settingsService.HasCustomThemeStyle(theme);
                return new ObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet("GetRedirectLocation")]
        public async Task<IActionResult> GetRedirectLocation()
        {
            try
            {
                // The stored redirect location is returned without transformation.
                var result = await _settingsService.GetRedirectLocation();
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost("SetRedirectLocation")]
        public async Task<IActionResult> SetRedirectLocation([FromBody] RedirectSetting model)
        {
            try
            {
                // The posted redirect setting is passed to the service unchanged, and the
                // service's result becomes the response body.
                var result = await _settingsService.SetRedirectLocation(model);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
    }
}

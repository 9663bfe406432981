/*
 * Handles home-page routing and helper endpoints for the signed-in UI. These cover choosing which
 * REST engine the session talks to, finding engines by network discovery or DNS SRV records, and
 * managing per-tenant custom design assets. The engine lists from GetServicesAsync and
 * GetDnsRecords share one Id, Name, PlatformGuid, Address shape, so the client can show either.
 * Loader images are kept as GIF files, named by the session's TenantId, in the Content/Images
 * folder under the web root. SaveLoadersConfiguration writes them, the GetCurrent actions serve
 * them or a default, and RemoveCustomLoaders deletes them. Many actions catch every exception and
 * return false, null or an empty list; all but GetDnsRecords log it first through
 * LogFlowsterException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DnsClient;
using DnsClient.Protocol;
using Microsoft.AspNetCore.Authorization;
using RALVIDOR.Flowster.Web.Infrastructure.Models;
using RALVIDOR.Flowster.Web.Infrastructure.Options;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using NetDiscoveryClient.Interfaces;
using NetDiscoveryCore.Models;
using SixLabors.ImageSharp.Formats.Gif;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web;
#nullable enable

namespace RALVIDOR.Flowster.Web.Controllers
{
    /// <summary>
    /// Every action needs an authenticated user; Index additionally checks the session for userID.
    /// </summary>
    [Authorize]
    public class HomeController : Controller
    {
        private readonly ISessionService _sessionService;
        private readonly IDiscoveryService _discoveryService;
        /// <summary>
        /// Options value read once in the constructor; its GUID filters discovered engines in
        /// GetServicesAsync.
        /// </summary>
        private readonly RestApiOptions _apiOptions;
        private readonly ILookupClient _lookupClient;
        /// <summary>
        /// Supplies WebRootPath, where the loader GIFs, their defaults and css/site.css are read
        /// and written.
        /// </summary>
        private readonly IHostingEnvironment _env;
        private readonly ISettingsService _settings;

        public HomeController(ISessionService sessionService, IDiscoveryService discoveryService, ISettingsService service, ILookupClient lookupClient, IOptions<RestApiOptions> apiOptions, IHostingEnvironment env)
        {
            _sessionService = sessionService;
            _discoveryService = discoveryService;
            _apiOptions = apiOptions.Value;
            _env = env;
            _lookupClient = lookupClient;
            _settings = service;
        }

        /// <summary>
        /// An authenticated user without userID in the session is sent to the account page;
        /// everyone else goes to the inbox.
        /// </summary>
        public IActionResult Index()
        {

            if (!HttpContext.Session.GetInt32("userID").HasValue)
                return RedirectToAction("Index", "Account");

            return RedirectToAction("Index", "Inbox");
        }


        [HttpPut]
        public void UseEngine(string address)
        {
            // Reads the session's AppSettings, switches RestApiAddress to the chosen engine and
            // stores the object back under the same key. It assumes AppSettings is already in the
            // session.
            var appSettings = _sessionService.GetValueForKey<AppSettings>("AppSettings") as AppSettings;
            appSettings!.RestApiAddress = address;
            _sessionService.SetValueForKey<AppSettings>("AppSettings", appSettings);
        }

        [HttpGet]
        public async Task<IEnumerable<DiscoveryInfo>> DiscoverServicesAsync()
        {
            // Passes the request-aborted token so discovery can stop when the client disconnects.
            var services = await _discoveryService.DiscoverServicesAsync(HttpContext.RequestAborted);

            return services;
        }

        public async Task<JsonResult> GetDnsRecords(string dnsRecord)
        {
            try
            {
                // No cached answers: DnsClient 1.8 takes UseCache per query (below).
                var result = await _lookupClient.QueryAsync(new DnsQuestion(dnsRecord, QueryType.SRV), new DnsQueryAndServerOptions { UseCache = false });
                var answers = result.Answers.OfType<SrvRecord>();
                var endPoints = answers.Select(a => $"https://{a.Target.ToString().TrimEnd('.')}:{a.Port}").ToList();

                // Mirrors the item shape of GetServicesAsync. SRV records carry no identity, so
                // each entry gets a fresh GUID on every call and an empty PlatformGuid.
                var select = endPoints.Select(s => new { Id = Guid.NewGuid().ToString(), Name = s, PlatformGuid = "", Address = s });

                return new JsonResult(select);


            }
            catch (Exception)
            {
                // Any failure of the lookup yields an empty list, and nothing is logged.
                return new JsonResult(new List<string>());
            }
        }



        public async Task<JsonResult> GetServicesAsync(bool matchGuid = false)
        {

           
            var services = await _discoveryService.DiscoverServicesAsync(HttpContext.RequestAborted);

            // With matchGuid set, only engines reporting the GUID from RestApiOptions are listed.
            if (matchGuid)
            {
                services = services.Where(s => s.PlatformGuid == _apiOptions.GUID);
            }

            var items = services.Select(s => new { Id = s.Identification, Name = s.ApplicationName + " - " + s.Address, PlatformGuid = s.PlatformGuid, Address = s.Address });


            return new JsonResult(items.ToList());
        }


        public IActionResult ShowCustomDesignModal(string name)
        {
            // Without a TenantId in the session, the view gets tenant 0.
            var tenantId = HttpContext.Session.GetInt32("TenantId") ?? 0;
            // name picks the .cshtml file under DesignModals; the view model is just the tenant
            // id.
            return PartialView($"~/Views/Shared/CustomDesign/DesignModals/{name}.cshtml", tenantId);
        }
        public IActionResult ShowCustomLoadersConfiguration()
        {
            return PartialView("~/Views/Shared/CustomDesign/Utils/LoadersConfiguration.cshtml");
        }
        /// <summary>
        /// Preview only: resizes an uploaded image to 128 by 128 and returns the bytes without
        /// saving them. A file whose ContentType lacks "image" gives null, and exceptions are
        /// logged and also give null.
        /// </summary>
        public async Task<byte[]> ShowTempPageLoaderImage(IFormFile file)
        {
            try
            {
                if (!file.ContentType.Contains("image"))
                {
                    return null!;
                }
                //Retrieve file.
                //Resize to 128,128 size.
                //Show picture.

                byte[] memoryValues = null!;

                if (file != null)
                {
                    using var stream = file.OpenReadStream();
                    memoryValues = await stream?.ResizePicture(HttpContext, 128, 128)!;

                }
                return memoryValues;
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
            }
            return null!;
        }
        /// <summary>
        /// Same preview as ShowTempPageLoaderImage, used for the parameter loader; the two differ
        /// only in name.
        /// </summary>
        public async Task<byte[]> ShowTempParameterLoaderImage(IFormFile file)
        {
            try
            {
                if (!file.ContentType.Contains("image"))
                {
                    return null!;
                }
                byte[] memoryValues = null!;

                if (file != null)
                {
                    using var stream = file.OpenReadStream();
                    memoryValues = await stream?.ResizePicture(HttpContext, 128, 128)!;
                }
                return memoryValues;
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
            }
            return null!;
        }
        /// <summary>
        /// Stores up to two loader images for the current tenant. Each is kept only when its
        /// ContentType contains "image"; it is then resized to 128 by 128, encoded as GIF and
        /// written over any earlier file. A non-image file is skipped silently, and the result is
        /// true if at least one file was written.
        /// </summary>
        public async Task<bool> SaveLoadersConfiguration(IFormFile pageLoader, IFormFile parameterLoader)
        {
            try
            {
                var currentTenantId = HttpContext.Session.GetInt32("TenantId") ?? 0;
                // Nothing posted at all returns false without touching the disk.
                if (pageLoader == null && parameterLoader == null)
                {
                    return false;
                }
                bool hasPageLoader = false, hasParameterLoader = false;
                if (pageLoader != null && pageLoader.ContentType.Contains("image"))
                {
                    using var stream = pageLoader.OpenReadStream();
                    //Resize to 128,128 size.
                    //Save to images.
                    var pageLoaderBytes = await stream?.ResizePicture(HttpContext, 128, 128, GifFormat.Instance)!;

                    // Tenant 3 gives PageLoader_3.gif; tenant 0 is used when the session has no
                    // TenantId.
                    var pageLoaderName = "PageLoader_" + currentTenantId.ToString() + ".gif";
                    var pageLoaderPath = Path.Combine(_env.WebRootPath, "Content", "Images", pageLoaderName);

                    // Clears any read-only flag first so WriteAllBytes can replace an existing
                    // file. When no file exists yet it returns false, which is ignored here.
                    await RemoveReadonly(pageLoaderPath);

                    System.IO.File.WriteAllBytes(pageLoaderPath!, pageLoaderBytes);
                    hasPageLoader = true;
                }

                if (parameterLoader != null && parameterLoader.ContentType.Contains("image"))
                {
                    using var stream = parameterLoader.OpenReadStream();
                    //Resize to 128,128 size.
                    //Save to images.
                    var parameterLoaderBytes = await stream?.ResizePicture(HttpContext, 128, 128, GifFormat.Instance)!;

                    // Same naming as the page loader; tenant 3 gives ParameterLoader_3.gif.
                    var parameterLoaderName = "ParameterLoader_" + currentTenantId.ToString() + ".gif";
                    var parameterLoaderPath = Path.Combine(_env.WebRootPath, "Content", "Images", parameterLoaderName);

                    await RemoveReadonly(parameterLoaderPath);
                    System.IO.File.WriteAllBytes(parameterLoaderPath!, parameterLoaderBytes);
                    hasParameterLoader = true;
                }

                //if there is something to save return true


                return hasPageLoader || hasParameterLoader;
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
            }
            return false;
        }
        /// <summary>
        /// Serves the tenant's parameter loader GIF if one was saved, otherwise the shared
        /// ajax-loader.gif. Any read error is logged and null is returned.
        /// </summary>
        public async Task<FileContentResult> GetCurrentParameterLoader()
        {
            try
            {
                var currentTenantId = HttpContext.Session.GetInt32("TenantId") ?? 0;
                var parameterLoaderName = "ParameterLoader_" + currentTenantId.ToString() + ".gif";
                var parameterLoaderPath = Path.Combine(_env.WebRootPath, "Content", "Images", parameterLoaderName);

                if (System.IO.File.Exists(parameterLoaderPath))
                {
                    var loaderBytes = System.IO.File.ReadAllBytes(parameterLoaderPath);
                    return new FileContentResult(loaderBytes, "image/gif");

                }
                var defaultParameterLoader = Path.Combine(_env.WebRootPath, "Content", "Images", "ajax-loader.gif");
                var loaderBytesDefault = System.IO.File.ReadAllBytes(defaultParameterLoader);
                return new FileContentResult(loaderBytesDefault, "image/gif");
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
            }
            return null!;

        }
        /// <summary>
        /// Same lookup for the page loader, whose default is ajax-loader_gr.gif.
        /// </summary>
        public async Task<FileContentResult> GetCurrentPageLoader()
        {
            try
            {
                var currentTenantId = HttpContext.Session.GetInt32("TenantId") ?? 0;
                var pageLoaderName = "PageLoader_" + currentTenantId.ToString() + ".gif";
                var pageLoaderPath = Path.Combine(_env.WebRootPath, "Content", "Images", pageLoaderName);

                if(System.IO.File.Exists(pageLoaderPath))
                {
                    var loaderBytes = System.IO.File.ReadAllBytes(pageLoaderPath);
                    return new FileContentResult(loaderBytes, "image/gif");
                }

                var defaultPageLoader = Path.Combine(_env.WebRootPath, "Content", "Images", "ajax-loader_gr.gif");
                var loaderBytesDefault = System.IO.File.ReadAllBytes(defaultPageLoader);
                return new FileContentResult(loaderBytesDefault, "image/gif");
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
            }
            return null!;
        }
        /// <summary>
        /// Deletes both tenant loader files if present, so the GetCurrent actions fall back to the
        /// defaults. Returns true even when neither file existed, and false only after a logged
        /// exception.
        /// </summary>
        public async Task<Boolean> RemoveCustomLoaders()
        {
            try
            {
                var currentTenantId = HttpContext.Session.GetInt32("TenantId") ?? 0;
                var parameterLoaderName = "ParameterLoader_" + currentTenantId.ToString() + ".gif";
                var pageLoaderName = "PageLoader_" + currentTenantId.ToString() + ".gif";
                var parameterLoaderPath = Path.Combine(_env.WebRootPath, "Content", "Images", parameterLoaderName);

                if (System.IO.File.Exists(parameterLoaderPath))
                {
                    System.IO.File.Delete(parameterLoaderPath);
                }
                var pagerLoaderPath = Path.Combine(_env.WebRootPath, "Content", "Images", pageLoaderName);
                if (System.IO.File.Exists(pagerLoaderPath))
                {
                    System.IO.File.Delete(pagerLoaderPath);
                }
                return true;
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
            }
            return false;
        }
        /// <summary>
        /// Helper called before overwriting loader files. It returns false when the file is missing
        /// or after a logged error, and true when the file now lacks the read-only bit, whether or
        /// not it had it before.
        /// </summary>
        public async Task<Boolean> RemoveReadonly(string path)
        {
            try
            {
                if (!System.IO.File.Exists(path))
                {
                    return false;
                }
                FileAttributes attributes = System.IO.File.GetAttributes(path);
                if ((attributes & FileAttributes.ReadOnly) == (FileAttributes.ReadOnly))
                {
                    // Clears only that bit and keeps the rest; for example, ReadOnly|Archive
                    // becomes Archive.
                    attributes = attributes & ~FileAttributes.ReadOnly;
                    System.IO.File.SetAttributes(path, attributes);
                }
                return true;
            }

            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
            }

            return false;
        }
        /// <summary>
        /// Saves the CSS as the Portal custom theme through ISettingsService. Blank or
        /// whitespace-only content is replaced by the full text of css/site.css under the web root.
        /// Returns JSON true on success and false after a logged exception.
        /// </summary>
        public async Task<JsonResult>UpdatePortalCSSStyle(string content)
        {
            // when no content is present it will fetch default style block.
            try
            {
                if(string.IsNullOrWhiteSpace(content))
                {
                    var defaultCSSPath = Path.Combine(_env.WebRootPath, "css", "site.css");
                    string currentCSSContent = System.IO.File.ReadAllText(defaultCSSPath); 
                    content = currentCSSContent;
                }
                var theme = new CustomThemeVM();
                theme.Style=content;
                theme.Type=CustomThemeType.Portal;
                await _settings.SetCustomTheme(theme);
                

            }
            catch(Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
                return new JsonResult(false);
            }
            return new JsonResult(true);
        }

      
    }
}

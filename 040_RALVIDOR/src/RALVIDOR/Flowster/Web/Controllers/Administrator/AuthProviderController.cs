/*
 * Serves the administrator screens that manage sign-in providers. It turns posted form models into
 * AuthProviderDto objects and hands them to IAuthProviderService for listing, creation, update,
 * deletion and icon storage. The Azure, Google and OpenID forms share one pattern: a posted Id of
 * 0 creates a provider and returns the new id, and any other Id updates that provider and returns
 * the same Id. Active Directory providers take two steps in ChangeAd: the AD domain is first
 * edited or created through IUserService, and only then is the provider saved pointing at that
 * domain. CheckFQDNUsed lets the form detect a domain name that another provider already uses.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System.Linq;

namespace RALVIDOR.Flowster.Web.Controllers.Administrator
{
    /// <summary>
    /// Actions return JSON, booleans or byte arrays to script callers, except LoadFormView, which
    /// returns a partial form view.
    /// </summary>
    public class AuthProviderController : Controller
    {
        /// <summary>
        /// Provider store, which lists, reads, creates, updates and deletes providers and their
        /// icon bytes.
        /// </summary>
        private readonly IAuthProviderService _providerService;
        /// <summary>
        /// Used here only for Active Directory domains, which AD providers reference through
        /// AdDomainId.
        /// </summary>
        private readonly IUserService _userService;
        public AuthProviderController(IAuthProviderService providerService, IUserService userService)
        {
            _providerService = providerService;
            _userService = userService;

        }

        [HttpPost]
        public async Task<JsonResult> CheckProviderInUse(int providerId)
        {
            var used = await _providerService.CheckProviderInUse(providerId);
            return new JsonResult(used);
        }

        [HttpGet]
        public async Task<JsonResult> GetAllProviders()
        {
            var providers = await _providerService.GetProvidersAsync();
            return new JsonResult(providers);
        }

        [HttpGet]
        public async Task<JsonResult> GetProvider(int providerId)
        {
            var provider = await _providerService.GetProviderAsync(providerId);
            return new JsonResult(provider);
        }

        [HttpGet]
        public async Task<JsonResult> GetAdDomain(int domainId)
        {
            var domain = await _userService.GetDomainAsync(domainId);

            return new JsonResult(domain);
        }

        [HttpPost]
        public async Task<IActionResult> CreateAuthProvider([FromBody] AuthProviderDto provider)
        {
            // Takes the DTO from the JSON body as it is, unlike the form-based Create actions
            // below, and returns the id the service assigns.
            var providerId = await _providerService.CreateProviderAsync(provider);
            return new JsonResult(providerId);
        }

        public IActionResult LoadFormView(int providerType)
        {
            // Maps the provider type number chosen in the UI to its form; any number outside 0 to
            // 3 falls through to a 404.
            switch (providerType)
            {
                case 0:
                    //Integrated.
                    return PartialView("../Settings/Authentication/ActiveDirectoryFormView");

                case 1:
                    //Azure.
                    return PartialView("../Settings/Authentication/AzureProviderFormView");
                case 2:
                    //Google.
                    return PartialView("../Settings/Authentication/GoogleProviderFormView");
                case 3:
                    //OpenID.
                    return PartialView("../Settings/Authentication/OpenIDProviderForm");

            }

            return NotFound();
        }

        [HttpPost]
        public async Task<IActionResult> CreateAzure(CreateAzureProviderViewModel provider)
        {
            var id = provider.Id;
            // Checkbox fields post "on" when ticked and nothing when not, so null becomes "" and
            // compares as false.
            bool showProvider = (provider.ShowProviderOnLogin ?? "") == "on";
            // The int ProviderType from the form is cast straight to the enum; of the three form
            // actions, only this one copies TenantId.
            var providerDto = new AuthProviderDto() { ClientId = provider.ClientId, ClientSecret = provider.ClientSecret, DisplayName = provider.DisplayName, Name = provider.Name, TenantId = provider.TenantId, ProviderType = (RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication.Enums.AuthProviderType)provider.ProviderType, ShowProviderOnLogin = showProvider };
            // Id 0 means a new provider. On update the service result is not used and the posted
            // Id is returned; on create the id from the service is returned. Both are wrapped in
            // 200 OK.
            if (id != 0)
            {
                providerDto.Id = id;
                var result = await _providerService.UpdateProviderAsync(providerDto);
                return new OkObjectResult(providerDto.Id);
            }
            else
            {
                var result = await _providerService.CreateProviderAsync(providerDto);
                return new OkObjectResult(result);
            }

        }


        /// <summary>
        /// Same flow as CreateAzure and reuses its view model, but leaves TenantId unset.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> CreateGoogle(CreateAzureProviderViewModel provider)
        {
            var id = provider.Id;

            bool showProvider = (provider.ShowProviderOnLogin ?? "") == "on";
            var providerDto = new AuthProviderDto() { ClientId = provider.ClientId, ClientSecret = provider.ClientSecret, DisplayName = provider.DisplayName, Name = provider.Name, ProviderType = (RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication.Enums.AuthProviderType)provider.ProviderType, ShowProviderOnLogin = showProvider };
            if (id != 0)
            {

                providerDto.Id = id;
                var result = await _providerService.UpdateProviderAsync(providerDto);
                return new OkObjectResult(providerDto.Id);
            }
            else
            {
                var result = await _providerService.CreateProviderAsync(providerDto);
                return new OkObjectResult(result);
            }
        }

        [HttpPost]
        public async Task<IActionResult> CreateOpenID(OpenIDProviderModel provider)
        {
            var id = provider.Id;

            bool showProvider = (provider.ShowProviderOnLogin ?? "") == "on";
            var providerDto = new AuthProviderDto() { ClientId = provider.ClientId, ClientSecret = provider.ClientSecret, DisplayName = provider.DisplayName, Name = provider.Name, ProviderType = (RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication.Enums.AuthProviderType)provider.ProviderType, ShowProviderOnLogin = showProvider };
            // The endpoint block is built only when the posted type is the OpenID enum value.
            // ClientId and ClientSecret go both on the DTO and into that block, and the snake_case
            // form fields map to the PascalCase settings.
            if (provider.ProviderType == (int)RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication.Enums.AuthProviderType.OpenID)
            {
                providerDto.OpenIDConfiguration = new OpenIdconfigure() { AuthorizationEndpoint = provider.authorization_endpoint, BaseUrl = provider.base_url, ClientId = provider.ClientId, ClientSecret = provider.ClientSecret, Issuer = provider.Issuer, JwksUri = provider.jwks_uri, LogoutEndpoint = provider.logout_endpoint, RedirectUri = provider.RedirectUri, RevocationEndpoint = provider.revocation_endpoint, Scope = provider.Scope, TokenEndpoint = provider.token_endpoint, UserInfoEndpoint = provider.userinfo_endpoint };

            }
            // Same create-or-update split as the other provider actions.
            if (id != 0)
            {

                providerDto.Id = id;
                var result = await _providerService.UpdateProviderAsync(providerDto);
                return new OkObjectResult(providerDto.Id);
            }
            else
            {
                var result = await _providerService.CreateProviderAsync(providerDto);
                return new OkObjectResult(result);
            }
        }

        /// <summary>
        /// True when an AD domain with the same FQDN, compared in lower case, is already linked to
        /// a provider other than the one being edited. Example: editing provider 5 with FQDN
        /// "Corp.Local" against stored domain 9 "corp.local" returns true only if some provider
        /// whose Id is not 5 has AdDomainId 9. Provider 5 itself is ignored, so re-saving its own
        /// data is allowed.
        /// </summary>
        [HttpPost]
        public async Task<bool> CheckFQDNUsed(CreateAdProviderViewModel provider)
        {
            var domains = await _userService.GetADDomains(false);
            var foundDomains = domains.Where(x => x.FQDN.ToLower() == provider.FQDN.ToLower());
            var providers = await _providerService.GetProvidersAsync();

            foreach (var found in foundDomains)
            {

                if(providers.Any(x => x.AdDomainId == found.ID && x.Id != provider.Id))
                {
                    return true;
                }

            }
            return false;
        }

        [HttpPost]
        public async Task<JsonResult> ChangeAd(CreateAdProviderViewModel provider)
        {
            // Builds the domain from the form. Null text fields become empty strings, ShortName
            // takes the FQDN, and the posted password is run through AES decryption with a key
            // from Globals before it is put on the DTO.
            var adDomain = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting.AdDomainDto()
            {
                FQDN = provider.FQDN,
                ID = provider.AdDomainId ?? 0,
                IsMachineDomain = provider.IsMachineDomain,
                LDAP = provider.LDAP ?? "",
                Password = RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(provider.Password, Globals.GetString(Globals.lsb)),
                ShortName = provider.FQDN ?? "",
                SiteName = provider.SiteName ?? "",
                Username = provider.Username ?? "",
                SearchScope = provider.SearchScope ?? "",
                UseSSL = (provider.UseSSL ?? "") == "on"

            };
            int result = adDomain.ID;
            var updated = false;
            // IDs 0 and -1 both mean no domain yet, so a new one is created and result takes its
            // new id; any other ID edits that domain and result keeps it.
            if (adDomain.ID != 0 && adDomain.ID != -1)
            {
                updated = await _userService.EditDomain(adDomain);

            }
            else
            {
                result = await _userService.AdDomainNew(adDomain);

            }

            //if updated or created
            if (result != 0 | updated)
            {
                // The provider stores the domain id twice, in AdDomainId and as text in ClientId;
                // for example, domain 12 gives ClientId "12".
                var providerDto = new AuthProviderDto()
                {
                    Id = provider.Id,
                    Name = provider.Name,
                    DisplayName = provider.DisplayName,
                    Icon = provider.Icon,
                    AdDomainId = result,
                    ShowProviderOnLogin = (provider.ShowProviderOnLogin ?? "") == "on",
                    CreatedBy = provider.CreatedBy,
                    CreatedAt = provider.CreatedAt,
                    ProviderType = (RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication.Enums.AuthProviderType)provider.ProviderType,
                    ClientId = result.ToString()
                };
                // As elsewhere, provider Id 0 means create. The new id is written back onto the
                // posted model because that Id is what the action returns.
                if (provider.Id != 0)
                {
                    providerDto.Id = provider.Id;
                    var updateProvider = await _providerService.UpdateProviderAsync(providerDto);

                }
                else
                {
                    var createProvider = await _providerService.CreateProviderAsync(providerDto);
                    providerDto.Id = createProvider;
                    provider.Id = createProvider ;


                }
            }


            // Returns the provider Id: the new id after a create, otherwise the posted Id, which
            // is 0 for a new provider whose domain step returned nothing.
            return new JsonResult(provider.Id);
        }

        /// <summary>
        /// Returns the service's success flag unchanged.
        /// </summary>
        public async Task<bool> Delete(int id)
        {
            var result = await _providerService.DeleteProviderAsync(id);
            return result;
        }


        /// <summary>
        /// Raw icon bytes as stored through UploadProviderIcon.
        /// </summary>
        public async Task<byte[]> GetProviderImage(int providerId)
        {
            var result = await _providerService.GetProviderImageAsync(providerId);
            return result;
        }

        /// <summary>
        /// A missing file is not rejected: the empty stream yields a zero-length array, which is
        /// still sent to the service as the icon.
        /// </summary>
        public async Task<bool> UploadProviderIcon(IFormFile file, int providerId)
        {
            // The using declaration disposes the stream when the method returns, after ToArray has
            // copied its contents.
            using var stream = new System.IO.MemoryStream();

            if (file != null)
            {
                await file.CopyToAsync(stream);
            }
            var data = stream.ToArray();
            var result = await _providerService.UpdateProviderImageAsync(providerId, data);
            return result;
        }


    }
}

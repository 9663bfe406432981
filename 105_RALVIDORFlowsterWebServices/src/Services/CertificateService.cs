/*
 * Wraps the certificate endpoints of a remote API: each method picks a fixed relative route under
 * api/Certificates, sends its argument as the request body through the inherited PostAsync, and
 * returns the typed result. No state is kept between calls beyond what the base class holds, and
 * no call order is required. Every exception is caught, so failures reach callers only as fallback
 * values: an empty list, -1 or false.
 */
using RALVIDOR.Flowster.Web.Services.Extensions;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.Web.Infrastructure;
using RALVIDOR.Flowster.Web.Services.Interfaces;

namespace RALVIDOR.Flowster.Web.Services.Services
{
    public class CertificateService : HttpClientService, ICertificateService
    {
        /// <summary>
        /// Base-class settings are read from the HttpContext that is current at construction, so
        /// building this service depends on an HttpContext being available.
        /// </summary>
        public CertificateService(HttpClient httpClient, Microsoft.AspNetCore.Http.IHttpContextAccessor contextAccessor)
            : base(httpClient, contextAccessor.HttpContext.GetAppSettings())
        {
        }

        public async Task<List<CertificateStore>> GetCertificatesList()
        {
            string route = $"api/Certificates/GetCertificatesList";

            try
            {
                // The route carries no parameter and the body is null; on failure an empty list is
                // returned, which looks the same as having no certificates.
                return await PostAsync<List<CertificateStore>>(route, null);
            }
            catch (Exception qe)
            {
                return new List<CertificateStore>();
            }
        }

        public async Task<int> SaveCertificate(Tuple<string,string, int> namePassDays)
        {
            string route = $"api/Certificates/SaveCertificate";

            try
            {
                return await PostAsync<int>(route, namePassDays);
            }
            catch (Exception qe)
            {
                // Any exception yields -1, so callers can only tell success from failure by
                // checking for that value.
                return -1;
            }
        }

        public async Task<int> ImportCertificate(Tuple<string, string, byte[]> namePassData)
        {
            string route = $"api/Certificates/ImportCertificate";

            try
            {
                return await PostAsync<int>(route, namePassData);
            }
            catch (Exception qe)
            {
                return -1;
            }
        }

        public async Task<bool> ImportCertificateToStore(string thumbprint)
        {
            string route = $"api/Certificates/ImportCertificateToStore";

            try
            {
                // The thumbprint string is posted as the whole request body.
                return await PostAsync<bool>(route, thumbprint);
            }
            catch (Exception qe)
            {
                return false;
            }
        }

        public async Task<bool> DeleteCertificate(string thumbprint)
        {
            string route = $"api/Certificates/DeleteCertificate";

            try
            {
                return await PostAsync<bool>(route, thumbprint);
            }
            catch (Exception qe)
            {
                return false;
            }
        }
    }
}

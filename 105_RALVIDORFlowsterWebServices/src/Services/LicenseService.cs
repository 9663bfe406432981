/*
 * Calls the Settings controller of the REST API for license handling, log clearing and
 * support-file generation. Each method appends its action name to a shared prefix and returns the
 * deserialized reply. Unlike InstanceService, none of these methods catch exceptions, so anything
 * thrown by the base helpers reaches the caller.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Licenses;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Http;

namespace RALVIDOR.Flowster.Web.Services.Services
{
    public class LicenseService : HttpClientService, ILicenseService
    {
        public LicenseService(HttpClient httpClient, IHttpContextAccessor contextAccessor)
            : base(httpClient, contextAccessor.HttpContext.GetAppSettings())
        {
        }
        /// <summary>
        /// Prefix shared by every route in this class. Each method appends a slash and the action
        /// name, so GetLicenseInfo calls api/Settings/GetLicenseInfo.
        /// </summary>
        readonly string _settingsControllerRoute = "api/Settings";
        
        /// <summary>
        /// Gets the license information
        /// </summary>
        public async Task<LicenseInfo> GetLicenseInfo()
        {
            string query = _settingsControllerRoute + "/GetLicenseInfo";
            var licenseInfo = await GetAsync<LicenseInfo>(query);
            return licenseInfo;
        }

        /// <summary>
        /// Updates license if it is valid
        /// </summary>
        /// <param name="licenseBody">License string received from client</param>
        public async Task<LicenseInfo> UpdateLicenseIfValid(string licenseBody)
        {
            string query = _settingsControllerRoute + "/UpdateLicenseIfValid";
            // The license text is posted as the body, and the reply is read as a LicenseInfo.
            var result = await PostAsync<LicenseInfo>(query, licenseBody);
            return result;
        }

        /// <summary>
        /// Clears the license
        /// </summary>
        public async Task<bool> ClearLicense()
        {
            string query = _settingsControllerRoute + "/ClearLicense";
            // Uses POST with a null body. GetAutomaticLogClearing does the same even though it
            // only reads data.
            var result = await PostAsync<bool>(query, null);
            return result;
        }

        public async Task<bool> ClearLogsOlderThan(DateTime dateUntil)
        {
            string query = _settingsControllerRoute + "/ClearLogsOlderThan";
            // The cut-off DateTime itself is posted as the request body.
            var result = await PostAsync<bool>(query,dateUntil);
            return result;
        }
        
        public async Task<bool> ApplyAutomaticLogClearing(AutomaticLogClearingOptionsVM options)
        {
            string query = _settingsControllerRoute + "/ApplyAutomaticLogClearing";
            var result = await PostAsync<bool>(query,options);
            return result;
        }

        public async Task<AutomaticLogClearingOptionsVM> GetAutomaticLogClearing()
        {
            string query = _settingsControllerRoute + "/GetAutomaticLogClearing";
            var result = await PostAsync<AutomaticLogClearingOptionsVM>(query, null);
            return result;
        }

        public async Task<byte[]> GenerateSupportFile(DateTime startDate)
        { 
            string query = _settingsControllerRoute + "/GenerateSupportFile";
            // The start date is the body, and the file comes back deserialized into a byte array.
            var result = await PostAsync<byte[]>(query, startDate);
            return result;
        }
    }
}

/*
 * Declares the asynchronous operations for reading, replacing and clearing the license, clearing
 * logs by date or by stored automatic options, and producing a support file as bytes.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Licenses;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Interfaces
{
    public interface ILicenseService
    {
        Task<LicenseInfo> GetLicenseInfo();
        /// <summary>
        /// The update returns a LicenseInfo rather than a bool, so callers get the resulting
        /// license state back.
        /// </summary>
        Task<LicenseInfo> UpdateLicenseIfValid(string licenseBody);
        Task<bool> ClearLicense();
        Task<bool> ClearLogsOlderThan(DateTime dateUntil);
        Task<bool> ApplyAutomaticLogClearing(AutomaticLogClearingOptionsVM options);
        Task<byte[]> GenerateSupportFile(DateTime startDate);

        Task<AutomaticLogClearingOptionsVM> GetAutomaticLogClearing();

    }
}

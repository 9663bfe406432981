/*
 * Declares the asynchronous license operations: reading the stored license as a LicenseInfo,
 * trying a new license body, clearing the stored body, and telling whether dCenter runtimes are
 * allowed.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Licenses;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Products;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.LicenseManagementService.Interfaces
{
    public interface ILicenseManagementService
    {
        Task<LicenseInfo> GetLicenseInfo();
        Task<LicenseInfo> UpdateLicenseIfValid(string licenseBody);
        Task<bool> ClearLicense();
        Task<bool> IsDCenterLicensed();
    }
}

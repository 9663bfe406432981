/*
 * Reads, replaces and clears the product license held in settings, and compares it with the
 * dCenter RuntimeBinding rows in the database to find how many runtimes remain. GetLicenseInfo
 * parses the stored license, and UpdateLicenseIfValid and IsDCenterLicensed build on it. A
 * separate encrypted TrialInfo setting grants one runtime and a 15-day window. Errors are logged
 * and rethrown, except in GetLicenseInfo, which returns an unregistered result.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Licenses;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Helpers;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Products;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.LicenseManagementService
{
    public class LicenseManagementService : ILicenseManagementService
    {
        private FlowsterContext _flowsterContext;
        private ISettingsService _settingsService;
        private ILoggingService _loggingService;

        public LicenseManagementService
        (
            FlowsterContext flowsterContext,
            ISettingsService settingsService,
            ILoggingService loggingService
        )
        {
            _flowsterContext = flowsterContext;
            _settingsService = settingsService;
            _loggingService = loggingService;
        }

        /// <summary>
        /// The license is evaluated against the stored SyncTime, not the machine clock. SyncTime
        /// must match Constants.DefaultFullDateFormat, or ParseExact throws and the fallback result
        /// is returned.
        /// </summary>
        public async Task<LicenseInfo> GetLicenseInfo()
        {
            try
            {
                var decryptedLicenseBody = await _settingsService.GetSettingValue(SettingEnum.LicenseBody);
                var serverTime = DateTime.ParseExact(await _settingsService.GetSettingValue(SettingEnum.SyncTime), Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture);
                var flowsterLicense = new FlowsterLicense(decryptedLicenseBody, serverTime);
                var licenseInfo = new LicenseInfo(flowsterLicense);

                // GetAvailabledCenterRuntimes reads AvailableRuntimes before this assignment, so
                // the field changes from the licensed total to the remainder; for example, 3
                // licensed and 2 installed gives 1.
                licenseInfo.dCenterInfo.AvailableRuntimes = await GetAvailabledCenterRuntimes(licenseInfo);

                if (licenseInfo.Status != LicenseStatusEnum.Licensed && licenseInfo.Status != LicenseStatusEnum.Trial)
                {
                    await _loggingService.LogInfo(licenseInfo.LicenseString);
                }

                return licenseInfo;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetLicenseInfo()", ex);
                // Any failure, such as an unreadable body, gives IsRegistered false, which makes
                // UpdateLicenseIfValid put the backup back.
                return new LicenseInfo()
                {
                    IsRegistered = false,
                    Status = LicenseStatusEnum.LicensedWithCulpritTraffic,
                    LicenseString = "License is corrupted."
                };
            }
        }

        public async Task<LicenseInfo> UpdateLicenseIfValid(string licenseBody)
        {
            try
            {
                var backupLicense = await _settingsService.GetSettingValue(SettingEnum.LicenseBackup);
                // The candidate is written first because GetLicenseInfo reads only from settings.
                // It stays stored only if it is registered and the runtime check is not negative.
                await _settingsService.SetSettingValue(SettingEnum.LicenseBody, licenseBody);
                var licenseInfo = await GetLicenseInfo();
                if (licenseInfo.IsRegistered)
                {
                    // A negative count means more dCenter runtimes are bound than allowed. The
                    // stored body is replaced with the LicenseBackup value, but the returned info
                    // still describes the rejected license.
                    if (await GetAvailabledCenterRuntimes(licenseInfo) < 0)
                    {
                        licenseInfo.Status = LicenseStatusEnum.BeyondCenterLimits;
                        await _settingsService.SetSettingValue(SettingEnum.LicenseBody, backupLicense);
                    }
                }
                else
                {
                    await _settingsService.SetSettingValue(SettingEnum.LicenseBody, backupLicense);
                }

                return licenseInfo;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("UpdateLicenseIfValid()", ex);
                throw ex;
            }
        }

        public async Task<bool> ClearLicense()
        {
            try
            {
                // The result is whatever SetSettingValue reports.
                return await _settingsService.SetSettingValue(SettingEnum.LicenseBody, string.Empty);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ClearLicense()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Counts UI traffic entries per calendar day. Both bounds are optional and inclusive once
        /// cut to their date, so a start at 10:00 on a day still includes that whole day. Grouping
        /// by date keeps the keys unique, so Add meets no duplicates.
        /// </summary>
        public Dictionary<DateTime, int> GetTrafficLog(DateTime? start, DateTime? end)
        {
            Dictionary<DateTime, int> traffic = new Dictionary<DateTime, int>();

            try
            {
                // ToList runs the grouped query, and the ordering then happens in memory; the
                // dictionary is filled in date order.
                var xData = _flowsterContext.TrafficLog.Where(tl =>
                        tl.Type == TrafficType.UI)
                    .GroupBy(tl
                        => tl.Timestamp.Date).Select(day
                        => new
                        {
                            time = day.Key,
                            counter = day.Count()
                        }).ToList().OrderBy(x => x.time);

                foreach (var point in xData)
                {
                    if (start.HasValue && (!start.HasValue || start.Value.Date > point.time))
                        continue;
                    if (end.HasValue && (!end.HasValue || end.Value.Date < point.time))
                        continue;

                    traffic.Add(point.time, point.counter);
                }
            }
            catch (Exception ex)
            {
                _loggingService.LogException("Administration.LicenseManagement.GetTraffic()", ex);
                throw ex;
            }

            return traffic;
        }

        public async Task<bool> IsDCenterLicensed()
        {
            try
            {
                var licenseModel = await GetLicenseInfo();
                // Any feature pack is enough, whatever the status or runtime count.
                if (licenseModel.dCenterInfo.FeaturePacks != null && licenseModel.dCenterInfo.FeaturePacks.Any())
                {
                    return true;
                }
                else
                {
                    var storedTrialInfo = await _settingsService.GetSettingValue(SettingEnum.TrialInfo);
                    if (!string.IsNullOrEmpty(storedTrialInfo))
                    {
                        // TrialInfo holds the encrypted trial start date. A failure to decrypt it
                        // or parse it is logged and rethrown.
                        var trialStart = DateTime.ParseExact(Decrypt.WithAES(storedTrialInfo, Globals.GetString(Globals.lsb)),
                            Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture);
                        // TimeSpan.Days truncates, so 14 days and 23 hours counts as 14 and
                        // passes. This check uses the local clock, not SyncTime.
                        if ((DateTime.Now - trialStart).Days < 15)
                        {
                            return true;
                        }
                    }

                    return false;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Administration.IsDCenterLicensed", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the allowed dCenter runtimes minus those installed. A trial license allows one
        /// whatever its figure. Without feature packs, one is allowed if trial info is stored, and
        /// otherwise the result is 0. Example: a trial with 2 installed gives 1 - 2 = -1.
        /// </summary>
        private async Task<int> GetAvailabledCenterRuntimes(LicenseInfo flowsterLicense)
        {
            try
            {
                int installedRuntimesCount = _flowsterContext.RuntimeBinding.Count(x => x.IdRuntimeType == (int)RuntimeTypeEnum.DCenter);
                if (flowsterLicense.dCenterInfo.FeaturePacks != null && flowsterLicense.dCenterInfo.FeaturePacks.Any())
                {
                    int availableRuntimes = flowsterLicense.dCenterInfo.AvailableRuntimes;
                    if (flowsterLicense.Status == LicenseStatusEnum.Trial)
                    {
                        return 1 - installedRuntimesCount;
                    }
                    else
                    {
                        return availableRuntimes - installedRuntimesCount;
                    }
                }
                else
                {
                    var storedTrialInfo = await _settingsService.GetSettingValue(SettingEnum.TrialInfo);
                    if (!string.IsNullOrEmpty(storedTrialInfo))
                    {
                        return 1 - installedRuntimesCount;
                    }

                    return 0;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Administration.GetAvailabledCenterRuntimes", ex);
                throw ex;
            }
        }
    }
}

using System;
using System.Globalization;
using System.Threading.Tasks;
using RALVIDOR;
using RALVIDOR.Flowster.LicenseManagementService;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Helpers;
using RALVIDOR.Helpers.Cryptography;
using Xunit;
using MasterAppSetting = RALVIDOR.Flowster.DAL.TenantLibrary.Database.AppSetting;

namespace Services.Tests
{
    // No licence file or key exists here: every stored licence is refused, and the status follows
    // the trial rules from the date the settings hold (SyncTime): one month of trial (20
    // workflows, one agent), then expired.
    public class LicenseTests
    {
        static string Stamp(DateTime date) => date.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture);

        static async Task<LicenseManagementService> Licences(ServiceDatabases dbs, DateTime syncTime)
        {
            var settings = CoreServicesTests.Settings(dbs);
            await settings.SetSettingValue(SettingEnum.SyncTime, Stamp(syncTime));
            return new LicenseManagementService(dbs.Tenant(), CoreServicesTests.Settings(dbs), dbs.Logging());
        }

        [Fact]
        public async Task Without_a_licence_the_first_month_is_a_trial_and_later_it_has_expired()
        {
            using (var dbs = new ServiceDatabases())
            {
                var trial = await (await Licences(dbs, DateTime.Now.AddDays(-10))).GetLicenseInfo();
                Assert.Equal(RALVIDOR.Helpers.LicenseStatusEnum.Trial, trial.Status);
                Assert.Equal(20, trial.MaxWorkflows);
                Assert.Equal(1, trial.MaxExecutionAgents);
                Assert.True(trial.IsRegistered);

                var expired = await (await Licences(dbs, DateTime.Now.AddMonths(-2))).GetLicenseInfo();
                Assert.Equal(RALVIDOR.Helpers.LicenseStatusEnum.Expired, expired.Status);
                Assert.Equal(20, expired.MaxWorkflows);
                Assert.Equal(1, expired.MaxTenants);
            }
        }

        [Fact]
        public async Task An_unsigned_licence_is_refused_as_corrupted_and_the_one_before_is_put_back()
        {
            using (var dbs = new ServiceDatabases())
            {
                using (var master = dbs.Master())
                {
                    master.AppSetting.Add(new MasterAppSetting { Name = "LicenseBody", Value = "" });
                    master.SaveChanges();
                }
                var service = await Licences(dbs, DateTime.Now.AddMonths(-2));

                var info = await service.UpdateLicenseIfValid("<license id=\"1\"><products><product name=\"Flowster\" /></products></license>\nc2lnbmF0dXJl");

                // The signature can't be verified, so the stored licence reads back as nothing and
                // the licence is reported corrupted.
                Assert.False(info.IsRegistered);
                Assert.Equal("License is corrupted.", info.LicenseString);
                using (var master = dbs.Master())
                    Assert.Equal("", System.Linq.Enumerable.Single(master.AppSetting, a => a.Name == "LicenseBody").Value);
            }
        }

        // The dCenter add-on has no feature packs without a licence: it runs for 15 days from the
        // encrypted trial start.
        [Fact]
        public async Task The_dcenter_trial_lasts_fifteen_days_from_its_start()
        {
            using (var dbs = new ServiceDatabases())
            {
                var service = await Licences(dbs, DateTime.Now);
                Assert.False(await service.IsDCenterLicensed());

                var settings = CoreServicesTests.Settings(dbs);
                await settings.SetSettingValue(SettingEnum.TrialInfo, Encrypt.WithAES(Stamp(DateTime.Now.AddDays(-14)), Globals.GetString(Globals.lsb)));
                Assert.True(await (await Licences(dbs, DateTime.Now)).IsDCenterLicensed());

                await settings.SetSettingValue(SettingEnum.TrialInfo, Encrypt.WithAES(Stamp(DateTime.Now.AddDays(-15).AddMinutes(-1)), Globals.GetString(Globals.lsb)));
                Assert.False(await (await Licences(dbs, DateTime.Now)).IsDCenterLicensed());
            }
        }
    }
}

/*
 * Reads server settings. A call that throws returns an empty string, while an unhandled status
 * returns null instead.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Designer.Services
{
    public class SettingsService
    {
        internal async Task<string> GetSettingValue(SettingEnum setting)
        {
            string route = "api/Settings/GetSettingValue";
            try
            {
                // The enum is the whole body and, under Json.NET's default enum handling, is
                // written as its number.
                return await HttpClientService.PostAsync<string>(route, setting);
            }
            catch
            {
                return string.Empty;
            }
        }

        internal async Task<string> GetLanguageType()
        {
            string route = "api/Settings/GetLanguageType";
            try
            {
                return await HttpClientService.GetAsync<string>(route);
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}

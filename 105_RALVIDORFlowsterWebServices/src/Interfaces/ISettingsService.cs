using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Redirect;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Interfaces
{
    public interface ISettingsService
    {
        /// <summary>
        /// The only member before the user settings calls without an XML summary.
        /// </summary>
        Task<bool> SetClientToken(ClientSecurityVM details);
        /// <summary>
        /// Get current user settings
        /// </summary>
        Task<UserSettingsVM> GetUserSettingsAsync(int groupChildId);
        /// <summary>
        /// Set current user settings.
        /// </summary>
        Task<int> SetUserSettingsAsync(UserSettingsVM settings);

        /// <summary>
        /// The string and bool in the result match the localpath and enable taken by
        /// SetAgentLoggingInfo.
        /// </summary>
        Task<KeyValuePair<string, bool>> GetAgentLoggingInfo(string endpoint);
        Task<bool> SetAgentLoggingInfo(string endpoint, string localpath, bool enable);
        Task<bool> EnableLoggingSelected(List<int> selectedIds); //selectedIds are timestamp ids 
        /// <summary>
        /// Takes the same timestamp ids as EnableLoggingSelected.
        /// </summary>
        Task<bool> DisableLoggingSelected(List<int> selectedIds);
        Task<bool> EnableAllWorkflowsLogging();
        Task<bool> DisableAllWorkflowsLogging();
        /// <summary>
        /// Takes no input, so the caller cannot supply the new keys.
        /// </summary>
        Task<bool> ChangeRSAKeys();

        /// <summary>
        /// Returns both keys as a pair of strings.
        /// </summary>
        Task<System.Tuple<string, string>> GetRSAKeys();
        /// <summary>
        /// Check for custom theme.
        /// </summary>
        Task<bool> HasCustomThemeStyle(int? userId, CustomThemeType type);
        /// <summary>
        /// Clears the custom theme.
        /// </summary>
        Task<bool> ClearCustomTheme(int? userId, CustomThemeType type);
        /// <summary>
        /// Sets the custom theme.
        /// </summary>
        Task<bool> SetCustomTheme(CustomThemeVM theme);
        /// <summary>
        /// Gets the custom theme CSS style.
        /// </summary>
        Task<string> GetCustomThemeStyle(int? userId, CustomThemeType type);

        /// <summary>
        /// Takes no arguments, and SetRedirectLocation accepts the same RedirectSetting type.
        /// </summary>
        Task<RedirectSetting> GetRedirectLocation();
        Task<bool> SetRedirectLocation(RedirectSetting model);
    }
}

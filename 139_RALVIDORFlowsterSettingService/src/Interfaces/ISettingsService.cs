/*
 * Declares the contract for a settings service that covers setting values by tenant or domain,
 * user settings, clients with their settings, agents and agent settings, client access rights,
 * log-clearing options, session options, custom themes, the redirect location and template
 * parsing. Most members return a Task, reporting success as a bool or a new id as an int. Callers
 * depend only on these signatures, so any change here must be matched in every implementation.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.RestApi.Infrastructure.Classes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Redirect;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.SettingService.Interfaces
{
	public interface ISettingsService
	{
		Task<AdDomainDto> GetLDAPValue(string domain);

		/// <summary>
		/// tenantId defaults to 0, so callers that omit it all pass 0; the other tenant-aware
		/// members use the same default.
		/// </summary>
		Task<bool> SetSettingValue(SettingEnum settingName, string settingValue, int tenantId = 0);
		Task<string> GetSettingValue(SettingEnum settingName, int tenantId = 0, string domain = "");
		Task<UserSettingsVM> GetUserSettingsAsync(int groupChildId);
		Task<int> SetUserSettingsAsync(UserSettingsVM settings);
		Task<List<Client>> GetClientsData();
		/// <summary>
		/// The show flags default to true except showAgents, which defaults to false, and the
		/// result is an int rather than a bool.
		/// </summary>
		Task<int> InsertNewClient(string clientName, string clientDescription, string clientHash, int tenantId = 0, bool showSettings = true, bool showSecurity = true, bool showAgents = false, bool showConfiguration = true, bool sessionOptions = true, string url = "");
		Task<bool> DeleteClient(string clientName);
		Task<bool> InsertNewSetting(int clientID, string clientSettingName, string clientSettingValue, string clientSettingDescription, int tenantId = 0);
		Task<bool> DeleteSetting(int clientID, string settingName);
		Task<bool> UpdateClient(int clientID, string clientName, string clientDescription);
		/// <summary>
		/// Both the new clientSettingName and oldName are passed, so the entry to update is named
		/// apart from the values written to it; UpdateAgentSetting follows the same pattern.
		/// </summary>
		Task<bool> UpdateSetting(int clientID, string clientSettingName, string clientSettingValue, string clientSettingDescription, string oldName);
		Task<bool> SaveClientConfiguration(bool showClient, byte[] image, string clientURl, int clientId);
		Task<int> InsertAgent(string agentDescription, string agentHash, string agentName, int clientId);
		Task<bool> DeleteAgent(int agentId, int clientId);
		Task<bool> InsertAgentSetting(AgentSetting setting);
		Task<bool> DeleteAgentSetting(AgentSetting setting);
		Task<int> GetAgentIdForName(string agentName);
		Task<bool> UpdateAgent(Agent agent);
		Task<bool> UpdateAgentSetting(AgentSetting setting, string oldName);
		Task<bool> UpdateClientRights(int clientId, List<GroupUserBaseDto> users, List<GroupUserBaseDto> groups);
		Task<bool> ApplyAutomaticLogClearing(AutomaticLogClearingOptionsVM options);
		Task<AutomaticLogClearingOptionsVM> GetAutomaticLogClearing();
		Task<bool> SetClientToken(ClientSecurityVM clientSecurity);
		/// <summary>
		/// These two parsing members return string directly rather than a Task, so callers get the
		/// result synchronously.
		/// </summary>
		string ParseTemplateAsync(ParseTemplateVM parseTemplate);
		string ParseCustomTemplateAsync(ParseTemplateVM parseTemplate, string customTemplate);
		Task<HideSessionOptionVM> GetSessionConfiguration(int clientId);
		Task<bool> SetSessionConfiguration(HideSessionOptionVM model, int clientId);
		bool ChangeContext(FlowsterContext context);
		Task<string> GetCustomThemeStyle(CustomThemeVM theme);
		Task<bool> SetCustomTheme(CustomThemeVM theme);
		Task<bool> ClearCustomTheme(CustomThemeVM theme);
		Task<bool> HasCustomThemeStyle(CustomThemeVM theme);
		Task<RedirectSetting> GetRedirectLocation();
		Task<bool> SetRedirectLocation(RedirectSetting model);
	}
}

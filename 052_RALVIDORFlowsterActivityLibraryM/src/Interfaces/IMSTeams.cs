/*
 * Contract for Teams operations in which callers pass the full request URL, as ChannelMessageSend
 * does with Graph URLs, and for writes a JSON StringContent body. Lookups and most create calls
 * return strings, while most deletions and archive or membership changes return a success flag.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Interfaces
{
    public interface IMSTeams
    {
        /// <summary>
        /// ChannelMessageSend passes the joinedTeams URL here and uses the returned id to build the
        /// channel and message URLs.
        /// </summary>
        Task<string> GetTeamsId(string url, string teamsName);
        Task<string> GetTeamsIdAsJson(string url, string teamsName);
        Task<string> GetChannelId(string url, string channelName);
        Task<string> GetChatId(string url, StringContent content);
        Task<bool> SendMessage(string url, StringContent content);
        Task<bool> DeleteMessage(string url);
        Task<string> TeamsCreate(string url, StringContent content);
        Task<bool> TeamsClone(string url, StringContent content, bool wait);
        Task<string> ChannelCreate(string url, StringContent content);
        Task<string> GetTeamMembers(string url);
        Task<string> GetChannelMembers(string url);
        Task<string> GetChannelList(string url);
        Task<string> GetTeamList(string url);
        Task<string> AddTeamMember(string url, StringContent content);
        Task<bool> AddChannelMember(string url, StringContent content);
        Task<bool> DeleteTeam(string url);
        Task<bool> DeleteChannel(string url);
        Task<bool> RemoveMember(string url);
        Task<string> RestoreTeam(string url);
        Task<bool> ArchiveTeam(string url);
        Task<bool> UnarchiveTeam(string url);
        Task<string> GetDeletedTeam(string url);
        Task<string> ProvisionEmail(string url);
        Task<bool> RemoveEmail(string url);
    }
}

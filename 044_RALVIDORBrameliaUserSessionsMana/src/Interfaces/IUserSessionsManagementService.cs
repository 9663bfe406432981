/*
 * Contract for recording user sessions: starting, refreshing, ending and purging them, and listing
 * them by type, user, date range or tenant.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.UserSessionsManagementService.Interfaces
{
    public interface IUserSessionsManagementService
    {
        /// <summary>
        /// Returns the Id of an open session matching all three values, or -1 when there is none.
        /// </summary>
        Task<int> CheckSessionExistsAsync(string username, string machinename, string type);
        Task<int> StartSession(string username, string machinename, string type);
        Task<bool> EndSession(int sessionId);
        Task<bool> CloseNonActiveSessions();
        Task<bool> UpdateLastActive(int sessionId);
        Task<List<Sessions>> GetAdminSessions(int tenantId = 0);
        Task<List<Sessions>> GetPortalSessions(string userName, bool isAdmin, DateTime? startDate, DateTime? endDate);
        Task<List<Sessions>> GetSessionsForUser(string username);
        Task<bool> ClearSessionsOlderThan(int type, DateTime olderThan);
    }
}

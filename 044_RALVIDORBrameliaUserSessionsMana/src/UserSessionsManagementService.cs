/*
 * Records user sessions as rows in the Sessions table of a FlowsterContext. StartSession inserts
 * an open row, UpdateLastActive refreshes it, and EndSession or CloseNonActiveSessions set
 * EndDate, which is what marks a session as closed. Each of these rewrites Status with a readable
 * duration. The read methods filter by Type ("admin" or "portal") and by user name, and
 * GetAdminSessions can switch to a tenant's own database through the master context. Failures are
 * logged and rethrown, except in ClearSessionsOlderThan, which returns false.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.UserSessionsManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.UserSessionsManagementService
{
    public class UserSessionsManagementService : IUserSessionsManagementService
    {
        /// <summary>
        /// Holds the tenant-to-database mappings; only GetAdminSessions reads it.
        /// </summary>
        private FlowsterMasterContext _flowsterMasterContext;
        private FlowsterContext _flowsterContext;
        private ILoggingService _loggingService;

        public UserSessionsManagementService(FlowsterMasterContext flowsterMasterContext,
            FlowsterContext flowsterContext,
            ILoggingService loggingService)
        {
            _flowsterMasterContext = flowsterMasterContext;
            _flowsterContext = flowsterContext;
            _loggingService = loggingService;
        }

        public async Task<int> StartSession(string username, string machinename, string type)
        {
            try
            {
                // StartDate and LastActive start out equal, and EndDate stays unset, so
                // CheckSessionExistsAsync and CloseNonActiveSessions treat this row as open.
                var session = new Sessions { Username = username, MachineName = machinename, StartDate = DateTime.Now, LastActive = DateTime.Now, Status = username + " started the session.", Type = type };
                await _flowsterContext.Sessions.AddAsync(session);
                await _flowsterContext.SaveChangesAsync();

                // The Id is read after SaveChangesAsync, once EF Core has filled in the stored
                // key.
                return session.Id;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("StartSession()", ex);
                throw ex;
            }
        }

        public async Task<bool> EndSession(int sessionId)
        {
            try
            {
                var session = await _flowsterContext.Sessions.Where(x => x.Id == sessionId).FirstOrDefaultAsync();

                // An unknown Id is reported as false rather than as an exception.
                if (session == null)
                    return false;

                session.LastActive = DateTime.Now;
                session.EndDate = DateTime.Now;
                // StartDate is nullable, so the difference is a nullable TimeSpan and .Value needs
                // StartDate to be set. The format turns 1 day 2 h 3 min 4 s into "1d 2h 3m 4s".
                var duration = DateTime.Now - session.StartDate;
                session.Status = "Session ended by user. Total duration: " + duration.Value.ToString("d'd 'h'h 'm'm 's's'");

                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("EndSession()", ex);
                throw ex;
            }
        }

        public async Task<bool> CloseNonActiveSessions()
        {
            try
            {
                // Picks open sessions whose last activity is more than 30 minutes old. At 10:31, a
                // LastActive of 10:00 is closed and 10:05 is kept. LastActive is left unchanged,
                // so it still shows the last real activity.
                var sessions = await _flowsterContext.Sessions.Where(x => x.EndDate == null && x.LastActive < DateTime.Now.AddMinutes(-30)).ToListAsync();

                foreach(Sessions session in sessions)
                {
                    session.EndDate = DateTime.Now;
                    var duration = DateTime.Now - session.StartDate;
                    session.Status = "Session ended for inactivity. Total duration: " + duration.Value.ToString("d'd 'h'h 'm'm 's's'");
                }

                // A single save writes every closed session. When nothing matched it saves nothing
                // and still returns true.
                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("EndSession()", ex);
                throw ex;
            }
        }

        public async Task<bool> UpdateLastActive(int sessionId)
        {
            try
            {
                var session = await _flowsterContext.Sessions.Where(x => x.Id == sessionId).FirstOrDefaultAsync();

                if (session == null)
                    return false;

                // Refreshing LastActive keeps the session out of the 30-minute sweep in
                // CloseNonActiveSessions. Status gets the running duration in the same format that
                // EndSession uses.
                session.LastActive = DateTime.Now;
                var durantion = DateTime.Now - session.StartDate;
                session.Status = "Session is currently in progress for: " + durantion.Value.ToString("d'd 'h'h 'm'm 's's'");
                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("UpdateLastActive()", ex);
                throw ex;
            }
        }


        public async Task<List<Sessions>> GetAdminSessions(int tenantId = 0)
        {
            try
            {
                FlowsterContext flowsterContext = _flowsterContext;

                // A zero or negative id uses the injected context. A positive id looks up the
                // tenant's mapping row, then the Database row it points to, and builds a
                // FlowsterContext from that row.
                if (tenantId > 0)
                {
                    var mapping = await _flowsterMasterContext.MappingTenantDatabase.FirstOrDefaultAsync(m => m.IdTenant == tenantId);
                    flowsterContext = new FlowsterContext(await _flowsterMasterContext.Database.FirstOrDefaultAsync(d => d.Id == mapping.IdDatabase));
                }

                return await flowsterContext.Sessions.Where(s => s.Type == "admin").OrderByDescending(x => x.LastActive).ToListAsync();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("UpdateLastActive()", ex);
                throw ex;
            }
        }

        public async Task<List<Sessions>> GetSessionsForUser(string username)
        {
            try
            {
                // The match is a case-insensitive substring, so "ann" also returns sessions of
                // "Joanne". Rows without a user name are skipped.
                return await _flowsterContext.Sessions.Where(x => x.Username != null && x.Username.ToLower().Contains(username.ToLower())).ToListAsync();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetSessionsForUser()", ex);
                throw ex;
            }

        }

        public async Task<List<Sessions>> GetPortalSessions(string userName, bool isAdmin, DateTime? startDate, DateTime? endDate)
        {
            try
            {
                var filter = _flowsterContext.Sessions.Where(s => s.Type == "portal");
                if (startDate.HasValue)
                {
                    filter = filter.Where(s => s.StartDate >= startDate.Value);
                }

                if (endDate.HasValue)
                {
                    // Sessions with no EndDate fail this comparison in SQL, so an end-date filter
                    // returns only closed sessions.
                    filter = filter.Where(s => s.EndDate <= endDate.Value);
                }

                var queryableList = await filter.OrderByDescending(x => x.LastActive).ToListAsync(); ;

                // The name filter runs in memory after the query. It always applies to non-admins,
                // and to admins only when a name is given, so an admin with an empty name sees
                // every portal session in range.
                if (!isAdmin || (isAdmin && !string.IsNullOrEmpty(userName)))
                {
                    queryableList = queryableList.Where(x => x.Username != null && x.Username.ToLowerInvariant().Contains(userName.ToLowerInvariant())).ToList();
                }

                return queryableList;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetPortalSessions()", ex);
                throw ex;
            }
        }

        public async Task<int> CheckSessionExistsAsync(string username, string machinename, string type)
        {
            try
            {
                // Returns the first open session (no EndDate) matching the exact user, machine and
                // type. The row is read without tracking, since only its Id is used.
                var session = await _flowsterContext.Sessions.AsNoTracking().FirstOrDefaultAsync(s => s.Username == username && s.MachineName == machinename && s.Type == type && s.EndDate == null);
                if (session != null)
                    return session.Id;
                else
                    return -1;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("StartSession()", ex);
                throw ex;
            }
        }
        public async Task<bool> ClearSessionsOlderThan(int type, DateTime olderThan)
        {
            try
            {
                string sessionType = "";

                // Maps the number to a Type string: 3 is portal and 2 is admin. Any other value
                // leaves the string empty, and then sessions of every type are cleared.
                switch (type)
                {
                    case 3:
                        sessionType = "portal";
                        break;
                    case 2:
                        sessionType = "admin";
                        break;
                    default:
                        break;
                }

                // The query projects bare entities that carry only Id. RemoveRange marks these as
                // deleted, so SaveChangesAsync issues the deletes without loading full rows.
                if (sessionType != "")
                    _flowsterContext.Sessions.RemoveRange(_flowsterContext.Sessions.Where(x => x.StartDate < olderThan && x.Type == sessionType).Select(x => new Sessions { Id = x.Id }));
                else
                    _flowsterContext.Sessions.RemoveRange(_flowsterContext.Sessions.Where(x => x.StartDate < olderThan).Select(x => new Sessions { Id = x.Id }));


                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, a failure here is logged and reported as false instead
                // of being rethrown.
                await _loggingService.LogException("ClearSessionsOlderThan()", ex);
                return false;
            }
        }
    }
}

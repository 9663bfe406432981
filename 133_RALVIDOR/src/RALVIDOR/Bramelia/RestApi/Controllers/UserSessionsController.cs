/*
 * Exposes the operations of the user sessions management service over HTTP to authorized callers,
 * and keeps them out of the generated API docs. Each action passes its arguments on unchanged,
 * awaits the service and returns its result as is. Any exception, of whatever type, is rethrown as
 * a FlowsterException that carries the same message and keeps the original as its inner exception.
 */
using System;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using System.Threading.Tasks;
using RALVIDOR.Flowster.UserSessionsManagementService.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Controllers
{
    [Route("api/[controller]")]
    [Authorize]
    [ApiExplorerSettings(IgnoreApi = true)]
    public class UserSessionsController : Controller
    {
        /// <summary>
        /// Set only in the constructor; every action delegates to this one service.
        /// </summary>
        private IUserSessionsManagementService _userSessionsManagementService;
        public UserSessionsController(IUserSessionsManagementService userSessionsManagementService)
        {
            _userSessionsManagementService = userSessionsManagementService;
        }
        /// <summary>
        /// All three arguments reach the service exactly as bound from the request; none is checked
        /// here, so a missing value is passed on as null.
        /// </summary>
        [HttpGet]
        [Route("CheckSessionExists")]
        public async Task<int> CheckSessionExistsAsync(string username, string machinename, string type)
        {
            try
            {
                return await _userSessionsManagementService.CheckSessionExistsAsync(username, machinename, type);
            }
            catch (Exception e)
            {
                // Because the original is kept as the inner exception, its type and stack trace
                // can still be reached from the FlowsterException.
                throw new FlowsterException(e.Message, e);
            }
        }      

        [HttpGet]
        [Route("StartSession")]
        public async Task<int> StartSession(string username, string machinename, string type)
        {
            try
            {
                return await _userSessionsManagementService.StartSession(username, machinename, type);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        [HttpGet]
        [Route("EndSession")]
        public async Task<bool> EndSession(int sessionId)
        {
            try
            {
                return await _userSessionsManagementService.EndSession(sessionId);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("CloseNonActiveSessions")]
        public async Task<bool> CloseNonActiveSessions()
        {
            try
            {
                return await _userSessionsManagementService.CloseNonActiveSessions();
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }


        [HttpGet]
        [Route("UpdateLastActive")]
        public async Task<bool> UpdateLastActive(int sessionId)
        {
            try
            {
                return await _userSessionsManagementService.UpdateLastActive(sessionId);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetAdminSessions")]
        public async Task<List<Sessions>> GetAdminSessions()
        {
            try
            {
                // A fixed 0 is passed to the service, so callers of this route cannot supply
                // another value.
                return await _userSessionsManagementService.GetAdminSessions(0);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// startDate and endDate are nullable, so either can be left out of the request and is then
        /// passed on as null.
        /// </summary>
        [HttpGet]
        [Route("GetPortalSessions")]
        public async Task<List<Sessions>> GetPortalSessions(string userName, bool isAdmin, DateTime? startDate, DateTime? endDate)
        {
            try
            {
                return await _userSessionsManagementService.GetPortalSessions(userName, isAdmin, startDate, endDate);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// This POST overload shares the GetPortalSessions method name, and the
        /// ClearSessionsOlderThan route, not the name, selects it. The body binds to a tuple of a
        /// day count and an execution time, and both go to the service.
        /// </summary>
        [HttpPost]
        [Route("ClearSessionsOlderThan")]
        public async Task<bool> GetPortalSessions([FromBody]  (int days, DateTime executionTime) data)
        {
            try
            {
                return await _userSessionsManagementService.ClearSessionsOlderThan(data.days, data.executionTime);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
    }
}

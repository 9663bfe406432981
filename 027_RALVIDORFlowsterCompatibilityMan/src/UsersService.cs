/*
 * Sends LDAP and local-group checks to remote api/users endpoints. Each result is read from the
 * client task's Result, so every call blocks the calling thread until the reply arrives. On
 * failure, the exception is handed to the logging service under the method name and then rethrown.
 * The log task is not awaited, so the rethrow does not wait for logging to finish.
 */
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.HttpClientManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System;

namespace RALVIDOR.Flowster.CompatibilityManagementService
{
    public class UsersService : IUsersService
    {
        private ICompatibilityHttpClientService _compatibilityHttpClientService;
        private ILoggingService _loggingService;
        public bool TestLDAPConnection(LdapConnectionVM connection)
        {
            try
            {
                // Reading Result on a faulted task throws an AggregateException. That is what the
                // catch receives and rethrows, with the underlying HTTP error as its inner
                // exception.
                return _compatibilityHttpClientService.Post<bool>("api/users/TestLDAPConnection", connection).Result;
            }
            catch (Exception ex)
            {
                _loggingService.LogException("TestLDAPConnection()", ex);    
                throw ex;
            }
        }
        public bool IsUserInLocalGroup((string Group, string UserName, string Password) data)
        {
            try
            {
                // Tuple element names exist only at compile time. The serializer therefore sees
                // positional ValueTuple fields in the order Group, UserName, Password, and the
                // endpoint must match them by position.
                return _compatibilityHttpClientService.Post<bool>("api/users/IsUserInLocalGroup", data).Result;
            }
            catch (Exception ex)
            {
                _loggingService.LogException("IsUserInLocalGroup()", ex);
                throw ex;
            }

        }
        public LocalGroupMembersVM GetLocalGroupMembers((string UserName, string Password) data)
        {
            try
            {
                // The two-element tuple (UserName, Password) is posted by position in the same
                // way, and the reply is deserialized into LocalGroupMembersVM.
                return _compatibilityHttpClientService.Post<LocalGroupMembersVM>("api/users/GetLocalGroupMembers", data).Result;
            }
            catch (Exception ex)
            {
                _loggingService.LogException("GetLocalGroupMembers()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// This constructor stores the client and logger used by all three methods. It sits after
        /// the methods, but it must still run before any of them, as with any constructor.
        /// </summary>
        public UsersService(ICompatibilityHttpClientService compatibilityHttpClientService, ILoggingService loggingService)
        {
            _compatibilityHttpClientService = compatibilityHttpClientService;
            _loggingService = loggingService;
        }
    }
}

/*
 * Looks up application users. The master context answers SamAccount and tenant-membership queries,
 * while custom users are searched for across every tenant database. FindCustomUser opens each
 * tenant's database in turn and returns the first tenant where a GroupChild whose Identifier is
 * the logon name and a CustomUser with the same LogonName both exist, with the password decrypted.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.AuthenticationService.Interfaces;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using User = RALVIDOR.Flowster.DAL.TenantLibrary.Database.User;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using Database = RALVIDOR.Flowster.DAL.TenantLibrary.Database.Database;

namespace RALVIDOR.Flowster.AuthenticationService
{
    public class UserService : IUserService
    {
        private FlowsterMasterContext _flowsterMasterContext;
        private ILoggingService _loggingService;
        private FlowsterContext _flowsterContext;

        public UserService(FlowsterMasterContext flowsterMasterContext, ILoggingService loggingService, FlowsterContext flowsterContext)
        {
            _flowsterMasterContext = flowsterMasterContext;
            _loggingService = loggingService;
            _flowsterContext = flowsterContext;
        }



        /// <summary>
        /// Find specific user
        /// </summary>
        /// <param name="fullSAMAccountName"></param>
        /// <returns></returns>
        public async Task<User> FindUserBySAMAccountName(string fullSAMAccountName)
        {
            try
            {
                // Matches the full string as passed, so "CORP\bob" must equal the stored
                // SamAccount; returns null when no user matches.
                return await _flowsterMasterContext.User.FirstOrDefaultAsync(u => u.SamAccount == fullSAMAccountName);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("FindUserBySAMAccountName()", ex);
                throw ex;
            }
        }

        public async Task<Tuple< RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChild, RALVIDOR.Flowster.DAL.DtoLibrary.Database.CustomUser>> FindCustomUser(string logonName)
        {
            // Drops a domain prefix, so "CORP\bob" is searched as "bob"; a name in @ form is kept
            // whole.
            if (logonName.Contains("\\"))
            {
                logonName = logonName.Split('\\')[1];
            }

            try
            {
                var tenants = _flowsterMasterContext.Tenant.ToList();

                foreach (var tenant in tenants)
                {
                    try
                    {
                        var mapping = _flowsterMasterContext.MappingTenantDatabase.FirstOrDefault(m => m.IdTenant == tenant.Id);
                        var dbDetails = _flowsterMasterContext.Database.FirstOrDefault(d => d.Id == mapping.IdDatabase);


                        if (dbDetails != null)
                        {
                            var ctx = new FlowsterContext(dbDetails);

                            // Identifier and LogonName are both compared lower-cased, so "Bob" and
                            // "bob" match.
                            var found = await ctx.GroupChild.FirstOrDefaultAsync(u => u.Identifier.ToLower() == logonName.ToLower());

                            // A tenant that has the GroupChild but no CustomUser with that logon
                            // name is passed over, and the next tenant is tried.
                            if (found != null)
                            {
                                var customUserPassword = await ctx.CustomUser.FirstOrDefaultAsync(x =>
                                    x.LogonName.ToLower() ==logonName.ToLower());

                                if (customUserPassword != null)
                                {
                                    // Password is overwritten on the returned entity with its
                                    // AES-decrypted value, keyed from Globals like the domain
                                    // passwords in LdapUserService.
                                    customUserPassword.Password = Decrypt.WithAES(customUserPassword.Password, Globals.GetString(Globals.lsb));

                                    return new Tuple<GroupChild,CustomUser>(found, customUserPassword);
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // Per-tenant errors are logged with the tenant's Name, and the search
                        // continues.
                        await _loggingService.LogException("FindCustomUser() -> " + tenant.Name, ex);
                    }
                   
                }
                // Returns null both when no tenant matches and when the outer try fails, so
                // callers cannot tell the two apart.
                return null;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("FindCustomUser()", ex);
                return null;
            }
        }

        public async Task<int> GetUserTenantAsync(int userId)
        {
            try
            {
                // The first MappingTenantUser row for the user supplies IdTenant. With no row, the
                // null result throws, and the error is logged and rethrown.
                return (await _flowsterMasterContext.MappingTenantUser.FirstOrDefaultAsync(m => m.IdUser == userId))
                    .IdTenant;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetUserTenantAsync()", ex);
                throw ex;
            }
        }
    }
}

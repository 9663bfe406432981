/*
 * Looks up Active Directory objects over LDAP for a named domain, using connection settings
 * fetched from the settings service with the stored password decrypted first. UserExists runs a
 * single filtered search by account name. GetUsersInDnGroup first resolves a group's account name
 * to its distinguished name, then walks that group's member list recursively and collects the
 * account names of member users. The services sit in static fields that every method reads, and
 * every failure is logged and then thrown again to the caller.
 */
namespace RALVIDOR.Flowster.UserManagementService
{
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
    using RALVIDOR.Flowster.SettingService.Interfaces;
    using RALVIDOR.Flowster.LoggingService.Interfaces;
    using RALVIDOR.Flowster.AuthenticationService.Interfaces;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.DirectoryServices;
    using System.Text;
    using System.Threading.Tasks;
    using RALVIDOR.Helpers.Cryptography;

    public class ActiveDirectory
    {
        #region Variables

        /// <summary>
        /// These are static but set by the instance constructor, so each new instance replaces them
        /// for all existing instances.
        /// </summary>
        private static ISettingsService _settingManagement;
        private static ILoggingService _loggingService;
        private static ILdapConnectionService _ldapConnectionService;

        #endregion Variables

        #region Constructor(s)

        public ActiveDirectory(ISettingsService settingManagement, ILoggingService loggingService, ILdapConnectionService ldapConnectionService)
        {
            _loggingService = loggingService;
            _settingManagement = settingManagement;
            _ldapConnectionService = ldapConnectionService;
        }

        #endregion Constructor(s)

        #region Ad Groups User related Metohds

        internal async Task<bool> UserExists(GroupChildDto child, string domain)
        {
            bool found = false;

            try
            {
                var AD = await _settingManagement.GetLDAPValue(domain);
                // The stored password is decrypted with AES before binding. An empty or null
                // password becomes an empty string without any decryption.
                AD.Password = string.IsNullOrEmpty(AD.Password) ? "" : Decrypt.WithAES(AD.Password, Globals.GetString(Globals.lsb));

                var search = new DirectorySearcher(_ldapConnectionService.GetDirectoryEntry(AD.LDAP, AD.Username, AD.Password, AuthenticationTypes.None).Result);
                // The client waits up to 40 seconds, which is longer than the 30-second limit the
                // server is asked to keep.
                search.ClientTimeout = TimeSpan.FromSeconds(40);
                search.ServerTimeLimit = TimeSpan.FromSeconds(30);
                // The child's type name fills both objectClass and objectCategory. Only the
                // identifier is escaped, so a value such as "a*b" is sent as "a\2ab" and matches
                // literally.
                search.Filter = string.Format("(&(objectClass={0})(objectCategory={0})(samaccountname={1}))", child.ChildType.ToString(), EscapeLdapFilterValue(child.Identifier));

                // Only whether some object matches is checked. Its properties are never read.
                if (search.FindOne() != null)
                    found = true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ActiveDirectory.UserExists()", ex);
                throw ex;
            }

            return found;
        }

        internal async Task<List<string>> GetUsersInDnGroup(GroupChildDto child, string domain)
        {
            var __groupMembers = new List<string>();
            var visitedGrops = new List<string>();
            var objectDn = "LDAP://" + (await GetGroupDNbySamAccount(child.Identifier, domain));

            await GetUsers(objectDn, __groupMembers, true, visitedGrops, domain);

            return __groupMembers;
        }

        private async Task<string> GetGroupDNbySamAccount(string Identifier, string domain)
        {
            try
            {
                var AD = await _settingManagement.GetLDAPValue(domain);
                AD.Password = string.IsNullOrEmpty(AD.Password) ? "" : Decrypt.WithAES(AD.Password, Globals.GetString(Globals.lsb));
                var search = new DirectorySearcher(_ldapConnectionService.GetDirectoryEntry(AD.LDAP, AD.Username, AD.Password, AuthenticationTypes.None).Result);
                search.ClientTimeout = TimeSpan.FromSeconds(40);
                search.ServerTimeLimit = TimeSpan.FromSeconds(30);
                search.PropertiesToLoad.Add("sAMaccountname");
                search.PropertiesToLoad.Add("distinguishedName");

                search.Filter = String.Format("(&(objectClass=group)(objectCategory=group)(samaccountname={0}))", EscapeLdapFilterValue(Identifier));

                // If no group matches, FindOne returns null and this line throws. The exception is
                // logged below and thrown again, so the caller sees an error rather than an empty
                // list.
                return search.FindOne().Properties["distinguishedName"][0].ToString();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ActiveDirectory.GetGroupDNbySamAccount()", ex);
                throw ex;
            }

        }

        private async Task GetUsers(string objectDn, List<string> lstUsers, bool recursive, List<string> visitedGrops, string domain)
        {
            try
            {
                // Recording each group before descending stops endless recursion when groups
                // contain each other. Because the key is the full path string, a group reached by
                // a differently written path is visited again.
                if (visitedGrops.Contains(objectDn)) { return; }
                visitedGrops.Add(objectDn);
                var currentAD = await _settingManagement.GetLDAPValue(domain);
                // Settings are fetched and decrypted again at every recursion level, once per
                // group visited.
                currentAD.Password = string.IsNullOrEmpty(currentAD.Password) ? "" : Decrypt.WithAES(currentAD.Password, Globals.GetString(Globals.lsb));

                DirectoryEntry rootEntry = _ldapConnectionService.GetDirectoryEntry(objectDn, currentAD.Username, currentAD.Password, AuthenticationTypes.None).Result;
                    
                PropertyValueCollection pvc = rootEntry.Properties["member"];
                IEnumerator pvcEnumerator = pvc.GetEnumerator();
                while (pvcEnumerator.MoveNext())
                {
                    if (pvcEnumerator.Current != null)
                    {
                        DirectoryEntry childEntry = _ldapConnectionService.GetDirectoryEntry("LDAP://" + pvcEnumerator.Current.ToString(), currentAD.Username, currentAD.Password, AuthenticationTypes.None).Result;

                        // Members whose objectClass includes "user" are collected. Every other
                        // member is treated as a container and is descended only when recursive is
                        // true.
                        if (childEntry.Properties["objectClass"].Contains("user"))
                        {
                            var sAMAccountName = childEntry.Properties["sAMAccountName"].Count > 0 ? childEntry.Properties["sAMAccountName"][0].ToString() : string.Empty;
                            var accountDisabled = childEntry.Properties["userAccountControl"].Count > 0 ? childEntry.Properties["userAccountControl"][0].ToString() : string.Empty;
                            // Only the exact text "514" is skipped. A missing userAccountControl
                            // gives an empty string, and that user is kept.
                            if (accountDisabled != "514")
                            {
                                // A user reached through several groups is added once. Users
                                // without a sAMAccountName are stored as one empty string.
                                if (!lstUsers.Contains(sAMAccountName))
                                    lstUsers.Add(sAMAccountName);
                            }
                        }
                        else if (recursive)
                            await GetUsers("LDAP://" + pvcEnumerator.Current.ToString(), lstUsers, true, visitedGrops, domain);
      
                        // Each child entry is closed after any recursion into it has finished. If
                        // an exception is thrown earlier, this step is skipped.
                        childEntry.Close();
                        childEntry.Dispose();
                    }
                }
                rootEntry.Close();
                rootEntry.Dispose();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ActiveDirectory.GetUsers()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Escapes backslash, asterisk, parentheses and NUL as backslash plus two hex digits, so
        /// the value cannot change the filter's structure. Backslash is handled like the others and
        /// maps to "\5c". A null or empty value is returned unchanged.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            var escaped = new StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': escaped.Append("\\5c"); break;
                    case '*': escaped.Append("\\2a"); break;
                    case '(': escaped.Append("\\28"); break;
                    case ')': escaped.Append("\\29"); break;
                    case '\0': escaped.Append("\\00"); break;
                    default: escaped.Append(c); break;
                }
            }
            return escaped.ToString();
        }

        #endregion Ad Groups User related Metohds
    }
}

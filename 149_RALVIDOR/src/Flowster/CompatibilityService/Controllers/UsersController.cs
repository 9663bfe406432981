/*
 * Checks directory access. TestLDAPConnection verifies that the given credentials can bind to an
 * LDAP directory, and the other two actions read Windows local group membership through the ADSI
 * WinNT provider. Each call builds its own DirectoryEntry or LdapConnection and keeps no state.
 * TestLDAPConnection and IsUserInLocalGroup turn failures into false, but GetLocalGroupMembers has
 * no catch, so its bind or enumeration errors reach the caller.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.DirectoryServices;
using System.DirectoryServices.Protocols;
using System.Net;
using System.Net.NetworkInformation;
using System.Web.Http;

namespace RALVIDOR.Flowster.CompatibilityService.Controllers
{
    [Route("api/[controller]")]
    public class UsersController : ApiController
    {
        [HttpPost]
        public bool TestLDAPConnection([FromBody]LdapConnectionVM ldapConnectionInfo)
        {
            // These credentials carry FQDN as the domain. Only the second-stage LdapConnection
            // bind uses them; the DirectoryEntry stage passes the user@FQDN form instead.
            NetworkCredential credentials = new NetworkCredential(ldapConnectionInfo.Username, ldapConnectionInfo.Password, ldapConnectionInfo.FQDN);

            try
            {
                DirectoryEntry entry = new DirectoryEntry();
                if (ldapConnectionInfo.SearchScope != null && ldapConnectionInfo.SearchScope != string.Empty)
                {
                    entry = ldapConnectionInfo.UseSSL ? new DirectoryEntry(ldapConnectionInfo.LdapPath + "/" + ldapConnectionInfo.SearchScope, ldapConnectionInfo.Username + "@" + ldapConnectionInfo.FQDN, ldapConnectionInfo.Password, System.DirectoryServices.AuthenticationTypes.Encryption)
                    : new DirectoryEntry(ldapConnectionInfo.LdapPath + "/" + ldapConnectionInfo.SearchScope, ldapConnectionInfo.Username + "@" + ldapConnectionInfo.FQDN, ldapConnectionInfo.Password);
                }
                else
                {
                    entry = ldapConnectionInfo.UseSSL ? new DirectoryEntry(ldapConnectionInfo.LdapPath, ldapConnectionInfo.Username + "@" + ldapConnectionInfo.FQDN, ldapConnectionInfo.Password, System.DirectoryServices.AuthenticationTypes.Encryption)
                    : new DirectoryEntry(ldapConnectionInfo.LdapPath, ldapConnectionInfo.Username + "@" + ldapConnectionInfo.FQDN, ldapConnectionInfo.Password);
                }

                // DirectoryEntry binds lazily. Reading NativeObject forces the bind, so bad
                // credentials or an unreachable path throw here and the method returns false.
                var o = entry.NativeObject;
            }
            catch
            {
                return false;
            }

            // Reaching this point means the ADSI bind succeeded, and a second bind through
            // System.DirectoryServices.Protocols must also succeed before the method returns true.
            // The non-SSL branch connects to Host on the default port; the SSL branch connects to
            // Host and Port.
            if (!ldapConnectionInfo.UseSSL)
            {
                LdapConnection directoryConnection = new LdapConnection(new LdapDirectoryIdentifier(ldapConnectionInfo.Host), credentials);
                // The request timeout is 0 days, 0 hours, 0 minutes and 1 second.
                TimeSpan ts = new TimeSpan(0, 0, 0, 1);
                try
                {
                    // AutoBind is off, so authentication happens only in the explicit Bind call.
                    // If Bind throws, the method returns false.
                    directoryConnection.AutoBind = false;
                    directoryConnection.Timeout = ts;
                    directoryConnection.Bind();
                    directoryConnection.Dispose();

                    return true;
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
            else
            {
                try
                {
                    var ldapconnection = new LdapConnection(new LdapDirectoryIdentifier(ldapConnectionInfo.Host, ldapConnectionInfo.Port));
                    // LDAP version 3 with SecureSocketLayer set makes this an LDAPS bind on Port.
                    // A failed handshake or rejected credentials throw into the catch.
                    ldapconnection.SessionOptions.ProtocolVersion = 3;
                    ldapconnection.Credential = credentials;
                    ldapconnection.SessionOptions.SecureSocketLayer = true;

                    ldapconnection.Bind();
                    return true;
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Reports whether userName is a direct User-class member of the named group on the local
        /// machine. Names match without regard to case, member groups are not expanded, and any
        /// failure returns false, including a group name that Children.Find cannot locate.
        /// </summary>
        [HttpPost]
        public bool IsUserInLocalGroup([FromBody] (string serverName, string groupName, string userName) data)
        {
            try
            {
                using (DirectoryEntry machineRoot = new DirectoryEntry("WinNT://" + Environment.MachineName + ",computer"))
                {
                    using (DirectoryEntry group = machineRoot.Children.Find(data.groupName, "Group"))
                    {
                        // ADSI's Members method returns COM objects. Each one is wrapped in a
                        // DirectoryEntry to read its class and name, and the loop returns at the
                        // first match.
                        foreach (object member in (System.Collections.IEnumerable)group.Invoke("Members", null))
                        {
                            using (DirectoryEntry grpMem = new DirectoryEntry(member))
                            {
                                if (grpMem.SchemaClassName.Equals("User", StringComparison.OrdinalIgnoreCase)
                                    && grpMem.Name.Equals(data.userName, StringComparison.OrdinalIgnoreCase))
                                return true;
                            }
                        }
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Lists the members of groupName on serverName and sorts each into Users or Groups by an
        /// exact SchemaClassName of "User" or "Group"; other classes are skipped. Domain holds the
        /// member's full ADsPath. A group without members returns two empty lists.
        /// </summary>
        [HttpPost]
        public LocalGroupMembersVM GetLocalGroupMembers([FromBody] (string serverName, string groupName) data)
        {
            var members = new LocalGroupMembersVM();
            members.Users = new List<LocalGroupMember>();
            members.Groups = new List<LocalGroupMember>();

            using (DirectoryEntry groupEntity = new DirectoryEntry("WinNT://" + data.serverName + "/" + data.groupName  + ",group"))
            {
                foreach (object member in (System.Collections.IEnumerable)groupEntity.Invoke("Members", null))
                {
                    using (DirectoryEntry grpMem = new DirectoryEntry(member))
                    {
                        if (grpMem.SchemaClassName == "User")
                        {
                            var user = new LocalGroupMember();
                            user.Name = grpMem.Name;
                            user.Domain = grpMem.Path;

                            members.Users.Add(user);
                        }
                        else if (grpMem.SchemaClassName == "Group")
                        {
                            var group = new LocalGroupMember();
                            group.Name = grpMem.Name;
                            group.Domain = grpMem.Path;

                            members.Groups.Add(group);
                        }
                    }
                }
                return members;
            }
        }
    }
}

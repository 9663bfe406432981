using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using ELVONEX.DataAccess;
using RenviRio;
using System.IO;
using System.Net.NetworkInformation;
using Microsoft.Web.Administration;
using System.Security.Cryptography;
using System.DirectoryServices;
using System.Security.Principal;
using ELVONEX.Logging;
using System.Net.Http;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Newtonsoft.Json;

namespace NorreLor
{
    public class ActiveDirectory
    {
        public static string GetLDAPURL()
        {
            System.Reflection.MethodBase _method = System.Reflection.MethodBase.GetCurrentMethod();
            string _methodIdentifier = string.Format("{0}.{1}", _method.DeclaringType, _method.Name);

            RenviRio.DebugFlowster.WriteInfo(_methodIdentifier, "entered method");
            try
            {
                // A domain context with no server named uses the default domain, so
                // ConnectedServer shows which domain controller was picked.
                using (System.DirectoryServices.AccountManagement.PrincipalContext context = new System.DirectoryServices.AccountManagement.PrincipalContext(System.DirectoryServices.AccountManagement.ContextType.Domain))
                {
                    string preferredLdap = context.ConnectedServer;
                    if (!string.IsNullOrEmpty(preferredLdap))
                    {
                        RenviRio.DebugFlowster.WriteInfo(_methodIdentifier, "returning " + preferredLdap);
                        return "LDAP://" + preferredLdap.ToUpper();
                    }
                    else
                    {
                        RenviRio.DebugFlowster.WriteInfo(_methodIdentifier, "returning notRetrieved");
                        return "notRetrieved";
                    }
                }
            }
            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, _methodIdentifier, "[error retrieving LDAP address]");
                return ex.Message;
            }
        }

        /// <summary>
        /// Returns a map from sAMAccountName to display name for every user whose searchBy property
        /// contains sFilter. Any connection or search error is logged and swallowed, and the map
        /// collected so far is returned, which may be empty. Keys come from Add, so a second entry
        /// with the same sAMAccountName throws and ends the loop through the catch.
        /// </summary>
        public static Dictionary<string, string> GetADUsers(string sFilter, string ldapAddress, string searchBy, string adUser, string adPass, bool useSSL)
        {
            System.Reflection.MethodBase _method = System.Reflection.MethodBase.GetCurrentMethod();
            string _methodIdentifier = string.Format("{0}.{1}", _method.DeclaringType, _method.Name);

            //  If supplied user account is in DOMAIN\username format, change it to match username@domain.com format
            if(adUser.Contains(@"\")) { adUser = adUser.Split('\\')[1] + "@" + adUser.Split('\\')[0]; }

            Dictionary<string, string> userList = new Dictionary<string, string>();
            ldapAddress = ldapAddress.ToUpper().Replace("LDAP://", "").Replace("LDAPS://", "");

            if (useSSL)
            {
                //  Add port to ldapAddress, if needed
                if (!ldapAddress.Contains(":") || ldapAddress.Split(':')[1] == null)
                {
                    // Example: "DC1" becomes "DC1:636". An address that already holds a colon
                    // keeps its own port.
                    ldapAddress += ":636";
                }

                try
                {
                    // SimpleBind with SecureSocketLayer sends the supplied account and password
                    // over the TLS connection. The container argument below is null, so the search
                    // starts from the domain's default naming context.
                    System.DirectoryServices.AccountManagement.ContextOptions options = System.DirectoryServices.AccountManagement.ContextOptions.SimpleBind | System.DirectoryServices.AccountManagement.ContextOptions.SecureSocketLayer;

                    using (System.DirectoryServices.AccountManagement.PrincipalContext context = new System.DirectoryServices.AccountManagement.PrincipalContext(System.DirectoryServices.AccountManagement.ContextType.Domain,
                    ldapAddress, null, options, adUser, adPass))
                    {
                        System.DirectoryServices.AccountManagement.UserPrincipal qbeUser = new System.DirectoryServices.AccountManagement.UserPrincipal(context);

                        // The match on searchBy ignores case. Any value outside these four leaves
                        // qbeUser as the principal created above, with no property criteria set.
                        switch (searchBy.ToLower())
                        {
                            case "samaccountname":
                                // The wildcards on both sides make this a contains match: sFilter
                                // "smi" matches "asmith" and "smithj". sFilter is not escaped, so
                                // any '*' inside it also acts as a wildcard.
                                qbeUser = new System.DirectoryServices.AccountManagement.UserPrincipal(context) { SamAccountName = "*" + sFilter + "*" };
                                break;
                            case "displayname":
                                qbeUser = new System.DirectoryServices.AccountManagement.UserPrincipal(context) { DisplayName = "*" + sFilter + "*" };
                                break;
                            case "name":
                                qbeUser = new System.DirectoryServices.AccountManagement.UserPrincipal(context) { Name = "*" + sFilter + "*" };
                                break;
                            case "userprincipalname":
                                qbeUser = new System.DirectoryServices.AccountManagement.UserPrincipal(context) { UserPrincipalName = "*" + sFilter + "*" };
                                break;
                        }

                        System.DirectoryServices.AccountManagement.PrincipalSearcher adSearcher = new System.DirectoryServices.AccountManagement.PrincipalSearcher();
                        adSearcher.QueryFilter = qbeUser;
                        System.DirectoryServices.AccountManagement.PrincipalSearchResult<System.DirectoryServices.AccountManagement.Principal> adResults;

                        // FindAll runs the query-by-example built from qbeUser. The results are
                        // read inside the using block because they depend on the open context.
                        adResults = adSearcher.FindAll();

                        foreach (System.DirectoryServices.AccountManagement.Principal user in adResults)
                        {
                            // DisplayName may be null for accounts without one. The value is
                            // stored as it is.
                            userList.Add(user.SamAccountName, user.DisplayName);
                        }
                    }
                }
                catch (Exception retrADusersException)
                {
                    RenviRio.DebugFlowster.WriteException(retrADusersException, _methodIdentifier, "Failed to retrieve ADUserList");
                }
            }
            else
            {
                try
                {
                    // Without SSL the address is trimmed and the context uses the library's
                    // default bind options. The credentials here are the converted user@domain
                    // form from above.
                    using (System.DirectoryServices.AccountManagement.PrincipalContext context = new System.DirectoryServices.AccountManagement.PrincipalContext(System.DirectoryServices.AccountManagement.ContextType.Domain,
                    ldapAddress.Trim(), adUser, adPass))
                    {
                        System.DirectoryServices.AccountManagement.UserPrincipal qbeUser = new System.DirectoryServices.AccountManagement.UserPrincipal(context);

                        switch (searchBy.ToLower())
                        {
                            case "samaccountname":
                                qbeUser = new System.DirectoryServices.AccountManagement.UserPrincipal(context) { SamAccountName = "*" + sFilter + "*" };
                                break;
                            case "displayname":
                                qbeUser = new System.DirectoryServices.AccountManagement.UserPrincipal(context) { DisplayName = "*" + sFilter + "*" };
                                break;
                            case "name":
                                qbeUser = new System.DirectoryServices.AccountManagement.UserPrincipal(context) { Name = "*" + sFilter + "*" };
                                break;
                            case "userprincipalname":
                                qbeUser = new System.DirectoryServices.AccountManagement.UserPrincipal(context) { UserPrincipalName = "*" + sFilter + "*" };
                                break;
                        }

                        System.DirectoryServices.AccountManagement.PrincipalSearcher adSearcher = new System.DirectoryServices.AccountManagement.PrincipalSearcher();
                        adSearcher.QueryFilter = qbeUser;
                        System.DirectoryServices.AccountManagement.PrincipalSearchResult<System.DirectoryServices.AccountManagement.Principal> adResults;

                        adResults = adSearcher.FindAll();

                        foreach (System.DirectoryServices.AccountManagement.Principal user in adResults)
                        {
                            userList.Add(user.SamAccountName, user.DisplayName);
                        }
                    }
                }
                catch (Exception retrADusersException)
                {
                    RenviRio.DebugFlowster.WriteException(retrADusersException, _methodIdentifier, "Failed to retrieve ADUserList");
                }
            }

            return userList;
        }

        /// <summary>
        /// Checks whether adUser and adPass can bind, and returns "true" or "false" in lowercase.
        /// Only the user name is sent: "CORP\jdoe" and "jdoe@corp" both become "jdoe". The context
        /// itself is opened without credentials. The password is not written to the log line below,
        /// but the address, user and SSL flag are.
        /// </summary>
        public static string ValidateAdUserCredentials(string ldapAddress, string adUser, string adPass, bool useSSL)
        {
            System.Reflection.MethodBase _method = System.Reflection.MethodBase.GetCurrentMethod();
            string _methodIdentifier = string.Format("{0}.{1}", _method.DeclaringType, _method.Name);

            Dictionary<string, string> userList = new Dictionary<string, string>();

            RenviRio.DebugFlowster.WriteInfo(_methodIdentifier, string.Format("input params{0}ldapAddress: {1}, user: {2}, useSSL: {3}", System.Environment.NewLine, ldapAddress, adUser, useSSL));

            ldapAddress = ldapAddress.ToUpper().Replace("LDAP://", "").Replace("LDAPS://", "");
            string validCredsResult = string.Empty;

            if (useSSL)
            {
                //  Try with SSL
                try
                {
                    string ldapAddressToUse = string.Empty;
                    // Port 636 is added only when the address has no colon. The original
                    // ldapAddress is left as it is for the non-SSL retry below.
                    if (!ldapAddress.Contains(":") || ldapAddress.Split(':')[1] == null) { ldapAddressToUse = ldapAddress + ":636"; }
                    else { ldapAddressToUse = ldapAddress; }

                    System.DirectoryServices.AccountManagement.ContextOptions options = System.DirectoryServices.AccountManagement.ContextOptions.SimpleBind | System.DirectoryServices.AccountManagement.ContextOptions.SecureSocketLayer;

                    using (System.DirectoryServices.AccountManagement.PrincipalContext context = new System.DirectoryServices.AccountManagement.PrincipalContext(System.DirectoryServices.AccountManagement.ContextType.Domain, ldapAddressToUse, null, options))
                    {
                        if (adUser.Contains(@"\"))
                        {
                            validCredsResult = context.ValidateCredentials(adUser.Split('\\')[1], adPass).ToString();
                        }
                        else
                        {
                            if (adUser.Contains("@"))
                            {
                                validCredsResult = context.ValidateCredentials(adUser.Split('@')[0], adPass).ToString();
                            }
                            else
                            {
                                validCredsResult = context.ValidateCredentials(adUser, adPass).ToString();
                            }
                        }
                    }
                }

                catch (Exception valAdUserCredentialsException)
                {
                    RenviRio.DebugFlowster.WriteException(valAdUserCredentialsException, _methodIdentifier, "Failed to validate " + adUser + " credentials -- w/ SSL");
                    // Lowercase "false" is set only here, when the SSL attempt throws. A rejected
                    // login yields "False" from bool.ToString, which does not equal "false" below.
                    validCredsResult = "false";
                }

                // The plain-connection retry therefore runs only after an SSL connection or bind
                // error, not after the server has rejected the password. Example: a wrong password
                // over SSL gives "False" and goes straight to the final ToLower.
                if (validCredsResult == "false")
                {
                    //  Try without SSL
                    try
                    {
                        // The retry uses the address without the ":636" suffix and with
                        // surrounding spaces trimmed.
                        using (System.DirectoryServices.AccountManagement.PrincipalContext context = new System.DirectoryServices.AccountManagement.PrincipalContext(System.DirectoryServices.AccountManagement.ContextType.Domain, ldapAddress.Trim()))
                        {
                            if (adUser.Contains(@"\"))
                            {
                                validCredsResult = context.ValidateCredentials(adUser.Split('\\')[1], adPass).ToString();
                            }
                            else
                            {
                                if (adUser.Contains("@"))
                                {
                                    validCredsResult = context.ValidateCredentials(adUser.Split('@')[0], adPass).ToString();
                                }
                                else
                                {
                                    validCredsResult = context.ValidateCredentials(adUser, adPass).ToString();
                                }
                            }
                        }
                    }
                    catch (Exception valAdUserCredentialsException)
                    {
                        RenviRio.DebugFlowster.WriteException(valAdUserCredentialsException, _methodIdentifier, "Failed to validate " + adUser + " credentials -- w/o SSL");
                        validCredsResult = "false";
                    }
                }
            }
            else
            {
                //  Try without SSL
                try
                {
                    using (System.DirectoryServices.AccountManagement.PrincipalContext context = new System.DirectoryServices.AccountManagement.PrincipalContext(System.DirectoryServices.AccountManagement.ContextType.Domain, ldapAddress.Trim()))
                    {
                        if (adUser.Contains(@"\"))
                        {
                            validCredsResult = context.ValidateCredentials(adUser.Split('\\')[1], adPass).ToString();
                        }
                        else
                        {
                            if (adUser.Contains("@"))
                            {
                                validCredsResult = context.ValidateCredentials(adUser.Split('@')[0], adPass).ToString();
                            }
                            else
                            {
                                validCredsResult = context.ValidateCredentials(adUser, adPass).ToString();
                            }
                        }
                    }
                }
                catch (Exception valAdUserCredentialsException)
                {
                    RenviRio.DebugFlowster.WriteException(valAdUserCredentialsException, _methodIdentifier, "Failed to validate " + adUser + " credentials -- w/o SSL");
                    validCredsResult = "false";
                }
            }

            // ToLower turns "True" and "False" into "true" and "false", so every path returns a
            // lowercase string.
            return validCredsResult.ToLower();
        }

        /// <summary>
        /// Binds as adUser and reports whether userToFind resolves to a user. It returns "true",
        /// "false", or "noconnection" when the context or lookup throws. FindByIdentity accepts any
        /// identity form the library recognises for userToFind, such as a sAMAccountName or a user
        /// principal name.
        /// </summary>
        public static string UserExistsOnDomain(string ldapAddress, string adUser, string adPass, string userToFind, bool useSSL)
        {
            System.Reflection.MethodBase _method = System.Reflection.MethodBase.GetCurrentMethod();
            string _methodIdentifier = string.Format("{0}.{1}", _method.DeclaringType, _method.Name);

            Dictionary<string, string> userList = new Dictionary<string, string>();

            ldapAddress = ldapAddress.ToUpper().Replace("LDAP://", "").Replace("LDAPS://", "");

            if (adUser.Contains(@"\")) { adUser = adUser.Split('\\')[1] + "@" + adUser.Split('\\')[0]; }

            string userFound = string.Empty;

            if (useSSL)
            {
                //  Add port to ldapAddress, if needed
                if (!ldapAddress.Contains(":") || ldapAddress.Split(':')[1] == null)
                {
                    ldapAddress += ":636";
                }

                try
                {
                    System.DirectoryServices.AccountManagement.ContextOptions options = System.DirectoryServices.AccountManagement.ContextOptions.SimpleBind | System.DirectoryServices.AccountManagement.ContextOptions.SecureSocketLayer;

                    using (System.DirectoryServices.AccountManagement.PrincipalContext context = new System.DirectoryServices.AccountManagement.PrincipalContext(System.DirectoryServices.AccountManagement.ContextType.Domain,
                                                                 ldapAddress, null, options, adUser, adPass))
                    {

                        // In the SSL branch both answers return straight from inside the using
                        // block. userFound is only assigned by the catch.
                        System.DirectoryServices.AccountManagement.UserPrincipal theUserPrinc = System.DirectoryServices.AccountManagement.UserPrincipal.FindByIdentity(context, userToFind);
                        if (theUserPrinc != null)
                        {
                            // The found principal is disposed at once because only its existence
                            // matters.
                            theUserPrinc.Dispose();
                            return("true");
                        }
                        else
                        {
                            RenviRio.DebugFlowster.WriteInfo(_methodIdentifier, userToFind + " not found in the current Active Directory.");
                            return("false");
                        }
                    }
                }
                catch (Exception userExistsException)
                {
                    RenviRio.DebugFlowster.WriteException(userExistsException, _methodIdentifier, "Failed to connect to " + ldapAddress);
                    userFound = "noconnection";
                }
            }
            else
            {
                try
                {
                    using (System.DirectoryServices.AccountManagement.PrincipalContext context = new System.DirectoryServices.AccountManagement.PrincipalContext(System.DirectoryServices.AccountManagement.ContextType.Domain,
                                                    ldapAddress.Trim(), adUser, adPass))
                    {
                        System.DirectoryServices.AccountManagement.UserPrincipal theUserPrinc = System.DirectoryServices.AccountManagement.UserPrincipal.FindByIdentity(context, userToFind);
                        if (theUserPrinc != null)
                        {
                            theUserPrinc.Dispose();
                            userFound = "true";
                        }
                        else
                        {
                            RenviRio.DebugFlowster.WriteInfo(_methodIdentifier, userToFind + " not found in " + ldapAddress + ".");
                            userFound = "false";
                        }
                    }
                }
                catch (Exception userExistsException)
                {
                    RenviRio.DebugFlowster.WriteException(userExistsException, _methodIdentifier, "Failed to connect to " + ldapAddress);
                    userFound = "noconnection";
                }
            }

            return userFound.ToLower();
        }

        /// <summary>
        /// Reads one attribute of the user named by sAMAccountName through a non-SSL context. The
        /// useSSL flag is only passed on to the custom-attribute lookup. Unknown plain attribute
        /// names give "notRetrieved", and so does any exception, including the one raised when the
        /// user is not found and usr is null.
        /// </summary>
        public static string GetAttributeForActiveDirectoryUser(string sAMAccountName, string ldapAddress, string adUser, string adPass, string attribute, bool useSSL)
        {
            System.Reflection.MethodBase _method = System.Reflection.MethodBase.GetCurrentMethod();
            string _methodIdentifier = string.Format("{0}.{1}", _method.DeclaringType, _method.Name);

            if (adUser.Contains(@"\")) { adUser = adUser.Split('\\')[1] + "@" + adUser.Split('\\')[0]; }
            // Only these three exact, case-sensitive strings map to the principal's EmailAddress.
            // Any other value starting with "mailAttrib=" goes to the directory-level lookup
            // below.
            List<string> emailAttribList = new List<string>() { "mailAttrib=mail", "mailAttrib=email", "mailAttrib=exchange" };

            string _ldapAddress = ldapAddress.ToUpper().Replace("LDAP://", "").Replace("LDAPS://", "");

            // The context is built outside the try, so a bad address or failed bind here reaches
            // the caller as an exception instead of "notRetrieved". It is not in a using block.
            System.DirectoryServices.AccountManagement.PrincipalContext pc = new System.DirectoryServices.AccountManagement.PrincipalContext(System.DirectoryServices.AccountManagement.ContextType.Domain,
                _ldapAddress.Trim(), adUser, adPass);

            try
            {
                System.DirectoryServices.AccountManagement.UserPrincipal usr = System.DirectoryServices.AccountManagement.UserPrincipal.FindByIdentity(pc, sAMAccountName);

                if (!attribute.Contains("mailAttrib="))
                {
                    // Attribute names match case-sensitively: "displayName" works, but
                    // "displayname" falls to the default and gives "notRetrieved".
                    switch (attribute)
                    {
                        case "displayName":
                            return usr.DisplayName;
                        case "objectGUID":
                            return usr.Guid.ToString();
                        case "objectClass":
                            return usr.StructuralObjectClass;
                        case "givenName":
                            return usr.GivenName;
                        case "sn":
                            return usr.Surname;
                        case "userPrincipalName":
                            return usr.UserPrincipalName;
                        case "SID":
                            return usr.Sid.ToString();
                        default:
                            return "notRetrieved";
                    }
                }
                else
                {
                    if (emailAttribList.Contains(attribute))
                    {
                        //  AD e-mail attribute will not always be "mail".  Depending on the environment it may be "email", "mailAddress", 
                        //  "exchangeAttributeName", etc.
                        switch (attribute.Replace("mailAttrib=", ""))
                        {
                            case "mail":
                                return usr.EmailAddress;
                            case "exchange":
                                return usr.EmailAddress;
                            case "email":
                                return usr.EmailAddress;
                            default:
                                return "notRetrieved";
                        }
                    }
                    else
                    {
                        //  Remove default string
                        return GetCustomAttributeForActiveDirectoryUser(sAMAccountName, ldapAddress, adUser, adPass, attribute.Replace("mailAttrib=", ""), useSSL);
                    }
                }
            }
            catch (Exception getADuserAttException)
            {
                RenviRio.DebugFlowster.WriteException(getADuserAttException, _methodIdentifier, "Failed to retrieve " + attribute + " for " + sAMAccountName);
                return "notRetrieved";
            }
        }

        /// <summary>
        /// Searches for the entry whose sAMAccountName equals samAccount and returns the first
        /// value of the named raw attribute as a string. Errors are reported in the string itself.
        /// "&lt;attribute&gt; for &lt;samAccount&gt; NotRetrieved1" means the entry has no value
        /// for the attribute. "NotRetrieved2" means no entry matched. "noconnection" means the bind
        /// or search threw.
        /// </summary>
        public static string GetCustomAttributeForActiveDirectoryUser(string samAccount, string ldapAddress, string adUser, string adPass, string attribute, bool useSSL)
        {
            System.Reflection.MethodBase _method = System.Reflection.MethodBase.GetCurrentMethod();
            string _methodIdentifier = string.Format("{0}.{1}", _method.DeclaringType, _method.Name);

            Dictionary<string, string> userList = new Dictionary<string, string>();
            string attReturn = string.Empty;

            // Example: samAccount "a*b" gives the filter "(sAMAccountName=a\2ab)", so the star
            // matches only a literal star.
            string _sFilter = "(sAMAccountName=" + EscapeLdapFilterValue(samAccount) + ")";

            if (adUser.Contains(@"\")) { adUser = adUser.Split('\\')[1] + "@" + adUser.Split('\\')[0]; }
            ldapAddress = ldapAddress.ToUpper();
            string returnedAttribute = string.Empty;

            if (useSSL)
            {
                //  Add port to ldapAddress, if needed
                if (!ldapAddress.Contains(":") || ldapAddress.Split(':')[1] == null)
                {
                    ldapAddress += ":636";
                }

                try
                {
                    // In the SSL branch the bind uses the converted user@domain name and requests
                    // an encrypted connection.
                    using (DirectoryEntry dirEntry = new DirectoryEntry(ldapAddress, adUser, adPass, AuthenticationTypes.Encryption))
                    {
                        // No property names are given, so the search does not limit which
                        // attributes come back. Only the first matching entry is used.
                        using (DirectorySearcher dirSearcher = new DirectorySearcher(dirEntry, _sFilter, new string[0]))
                        {
                            SearchResult searchResult = dirSearcher.FindOne();
                            if (searchResult != null)
                                if (searchResult.Properties[attribute] != null && searchResult.Properties[attribute].Count > 0)
                                {
                                    // Multi-valued attributes give only their first value here.
                                    returnedAttribute = searchResult.Properties[attribute][0].ToString();
                                }
                                else
                                {
                                    returnedAttribute = attribute + " for " + samAccount + " NotRetrieved1";
                                }
                            else
                            {
                                returnedAttribute = attribute + " for " + samAccount + " NotRetrieved2";
                            }
                        }
                    }
                }
                catch (Exception retAttException)
                {
                    RenviRio.DebugFlowster.WriteException(retAttException, _methodIdentifier, "Failed to connect to " + ldapAddress);
                    returnedAttribute = "noconnection";
                }
            }
            else
            {
                try
                {
                    // Without SSL the bind uses only the part before '@'. Example: "CORP\jdoe" was
                    // turned into "jdoe@CORP" above and is sent as "jdoe".
                    using (DirectoryEntry dirEntry = new DirectoryEntry(ldapAddress.ToUpper(), adUser.Split('@')[0], adPass))
                    {
                        using (DirectorySearcher dirSearcher = new DirectorySearcher(dirEntry, _sFilter, new string[0]))
                        {
                            SearchResult searchResult = dirSearcher.FindOne();
                            if (searchResult != null)
                                if (searchResult.Properties[attribute] != null && searchResult.Properties[attribute].Count > 0)
                                {
                                    returnedAttribute = searchResult.Properties[attribute][0].ToString();
                                }
                                else
                                {
                                    returnedAttribute = attribute + " for " + samAccount + " NotRetrieved1";
                                }
                            else
                            {
                                returnedAttribute = attribute + " for " + samAccount + " NotRetrieved2";
                            }
                        }
                    }
                }
                catch (Exception retAttException)
                {
                    RenviRio.DebugFlowster.WriteException(retAttException, _methodIdentifier, "Failed to connect to " + ldapAddress);
                    returnedAttribute = "noconnection";
                }
            }

            return returnedAttribute;
        }

        /// <summary>
        /// Escapes the LDAP filter special characters backslash, star, parentheses and NUL as a
        /// backslash and two hex digits. Null or empty input is returned unchanged, which gives the
        /// filter "(sAMAccountName=)" for an empty name.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;

            StringBuilder escaped = new StringBuilder();
            // Each character is handled once, so the backslashes this loop adds are never escaped
            // a second time. Example: "a\b" becomes "a\5cb".
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': escaped.Append(@"\5c"); break;
                    case '*': escaped.Append(@"\2a"); break;
                    case '(': escaped.Append(@"\28"); break;
                    case ')': escaped.Append(@"\29"); break;
                    case '\0': escaped.Append(@"\00"); break;
                    default: escaped.Append(c); break;
                }
            }
            return escaped.ToString();
        }
    }

    public static class Hash
    {
        /// <summary>
        /// Hashes the UTF-8 bytes of inputString with SHA-256 and returns the 32-byte digest as 64
        /// uppercase hex characters.
        /// </summary>
        private static string GenerateSHA256String(string inputString)
        {
            SHA256 sha256 = SHA256.Create();
            byte[] sb = Encoding.UTF8.GetBytes(inputString);
            byte[] hash = sha256.ComputeHash(sb);
            return GetStringFromHash(hash);
        }

        private static string GetStringFromHash(byte[] hash)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // "X2" writes each byte as exactly two uppercase hex digits, so byte 10 becomes
                // "0A" rather than "a".
                result.Append(hash[i].ToString("X2"));
            }
            return result.ToString();
        }

        /// <summary>
        /// Public entry point that turns any exception, such as the ArgumentNullException from a
        /// null input, into an empty string. Callers must treat "" as a failed hash, since a real
        /// digest is always 64 characters.
        /// </summary>
        public static String GenerateHash(string value)
        {
            try
            {
                return GenerateSHA256String(value);
            }
            catch
            {
                return "";
            }
        }
    }

    /// <summary>
    /// Runs code under another Windows account on the current thread. Call start to log on and
    /// impersonate, then stop on the same instance to return to the previous identity. State tracks
    /// whether start succeeded more recently than stop.
    /// </summary>
    public class Impersonation
    {
        /// <summary>
        /// LogonUser writes its token into start's accessToken parameter, which has the same name,
        /// so this field keeps the value it was given.
        /// </summary>
        public IntPtr accessToken = IntPtr.Zero;
        public bool State = false;

        /// <summary>
        /// SetLastError lets a caller read the Win32 failure code with Marshal.GetLastWin32Error
        /// after LogonUser returns false.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool LogonUser(string userName, string domain, string passWord, int logonType, int logonProvider, ref IntPtr accessToken);

        private WindowsImpersonationContext context;

        /// <summary>
        /// Returns false with State cleared when the logon is refused. On success the current
        /// thread runs as the new identity until stop is called. Any exception is rethrown as a
        /// plain Exception that carries only the original message and inner-exception text, not the
        /// original type or stack.
        /// </summary>
        public bool start(string user, string domain, string password, IntPtr accessToken)
        {
            try
            {
                if (LogonUser(
                  user,
                  domain,
                  password,
                  2,
                  0,
                  ref accessToken))
                {
                    // The impersonation context is kept in a field because stop needs it for Undo
                    // to restore the earlier identity.
                    WindowsIdentity windowsIdentity = new WindowsIdentity(accessToken);
                    this.context = windowsIdentity.Impersonate();
                    this.State = true;
                    return true;
                }
                this.State = false;
                return false;
            }
            catch(Exception ex)
            {
                string message = "!An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                throw new Exception(message);
            }

        }

        /// <summary>
        /// Undoes the impersonation if start created one and clears State. The context field is not
        /// reset, so a later stop calls Undo on the same context again. Failures are rethrown the
        /// same way as in start, but without the leading "!" in the message.
        /// </summary>
        public bool stop()
        {
            try
            {
                if (this.context != null) this.context.Undo();
                this.State = false;
                return true;
            }
            catch(Exception ex)
            {
                string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) 
                    message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                throw new Exception(message);
            }
        }
    }

    internal static class ProtStrings
    {
        public static string token = "TOKEN_PLACEHOLDER";

        internal static readonly byte[] lsb = new byte[] { 80, 0, 76, 0, 65, 0, 67, 0, 69, 0, 72, 0, 79, 0, 76, 0, 68, 0, 69, 0, 82, 0 };
        internal static readonly byte[] msb = new byte[] { 80, 0, 76, 0, 65, 0, 67, 0, 69, 0, 72, 0, 79, 0, 76, 0, 68, 0, 69, 0, 82, 0 };

        /// <summary>
        /// Reads the byte array as consecutive two-byte UTF-16 code units in the machine's byte
        /// order and copies them one by one into a SecureString. An odd length makes BlockCopy
        /// throw, because the char buffer holds one byte fewer than the count it is asked to copy.
        /// </summary>
        internal static System.Security.SecureString GetString(byte[] bytes)
        {
            char[] chars = new char[bytes.Length / 2];
            System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            System.Security.SecureString secureString = new System.Security.SecureString();
            foreach (char c in chars)
                secureString.AppendChar(c);
            return secureString;
        }

        /// <summary>
        /// Produces the same uppercase hex SHA-256 text as Hash.GenerateHash for the same input,
        /// since both hash the UTF-8 bytes. Here a null phrase throws instead of returning an empty
        /// string.
        /// </summary>
        public static string sha256encrypt(string phrase)
        {
            UTF8Encoding encoder = new UTF8Encoding();
            SHA256Managed sha256hasher = new SHA256Managed();
            byte[] hashedDataBytes = sha256hasher.ComputeHash(encoder.GetBytes(phrase));
            return byteArrayToString(hashedDataBytes);
        }
        /// <summary>
        /// Formats each byte with "X2", so the output is always twice the input length: 32 digest
        /// bytes give 64 characters.
        /// </summary>
        static string byteArrayToString(byte[] inputArray)
        {
            StringBuilder output = new StringBuilder("");
            for (int i = 0; i < inputArray.Length; i++)
            {
                output.Append(inputArray[i].ToString("X2"));
            }
            return output.ToString();
        }
    }
}

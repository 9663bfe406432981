/*
 * Wraps System.DirectoryServices calls for Active Directory activities. Static helpers search for
 * entries, list group memberships, and read or clear attributes on a DirectoryEntry. The nested
 * ADConnection class holds connection settings and builds bound entries from them. It stores path,
 * user name, password, protocol and logon settings encrypted with Encrypt.TripleDES and decrypts
 * them on each use, so a caller constructs it once and then calls getADConnection, CrateNewEntry
 * or GetDirectorySites. getADConnection keeps the entry it returns in a field that Close disposes,
 * so Close comes after the caller has finished with that entry.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Runtime.Serialization;
using RALVIDOR.Helpers.Cryptography;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;

namespace RALVIDOR.Flowster.ActivityLibrary.Classes
{
    /// <summary>
    /// Stateless helpers shared by the activities. The methods that take a DirectoryEntry and an
    /// object path set Path on the entry they are given, so the caller's entry points elsewhere
    /// afterwards.
    /// </summary>
    public static class ADirectory
    {
        /// <summary>
        /// The userAccountControl flags (ADSI's ADS_USER_FLAG_ENUM) the Active Directory activities test.
        /// </summary>
        public enum ADS_USER_FLAG_ENUM
        {
            /// <summary>
            /// Bit value of the account-disabled flag inside userAccountControl.
            /// </summary>
            ADS_UF_ACCOUNTDISABLE = 0x2,
            /// <summary>
            /// Bit value that CreateUserAccount flips with XOR, so applying it twice restores the
            /// original state.
            /// </summary>
            ADS_UF_DONT_EXPIRE_PASSWD = 0x10000
        }


        /// <summary>
        /// Rebuilds a signed 64-bit value from a directory large-integer object by reading its
        /// HighPart and LowPart properties through late-bound reflection, so no COM interop type is
        /// referenced at compile time.
        /// </summary>
        public static long ConvertLargeIntegerToLong(object largeInteger)
        {
           // A null argument fails here with NullReferenceException before any reflection runs.
           var wrapperType = largeInteger.GetType();
           // InvokeMember returns object, and the cast to int throws InvalidCastException if the
           // wrapper exposes HighPart with another type.
           var highPart = (int)wrapperType.InvokeMember(
                "HighPart",
                System.Reflection.BindingFlags.GetProperty,
                null, largeInteger, null);

            var lowPart = (int)wrapperType.InvokeMember(
                "LowPart",
                System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.GetProperty,
                null, largeInteger, null);

            // LowPart goes through uint so that its sign bit does not spread into the high half.
            // Example: HighPart 1 and LowPart -1 give 4294967296 | 4294967295 = 8589934591.
            // Casting -1 straight to long would OR in all ones and produce -1.
            return (((long)highPart) << 32) | ((uint)lowPart);
        }


        /// <summary>
        /// Returns true when at least one object under de matches both the object class and
        /// attribute=value. The class and the value are escaped; the attribute name is inserted as
        /// given.
        /// </summary>
        public static bool EntryExists(DirectoryEntry de, string objectClass, string attribute, string value)
        {
            // The searcher is not disposed here; the results of FindAll are only counted.
            DirectorySearcher dsch = new DirectorySearcher();
            dsch.SearchRoot = de;

            // Example: objectClass user, attribute cn and value a*b give
            // (&(objectClass=user)(cn=a\2ab)), so the asterisk matches literally instead of acting
            // as a wildcard.
            dsch.Filter = "(&(objectClass=" + EscapeFilterValue(objectClass) + ")(" + attribute + "=" + EscapeFilterValue(value) + "))";

            // FindAll pulls every match just to test whether the count is zero, so a broad filter
            // under a large root reads all matching entries.
            if (dsch.FindAll().Count == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Escapes the characters that have special meaning inside an LDAP filter value. Each one
        /// becomes a backslash followed by its two-digit hex code; every other character is copied
        /// unchanged.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            // Null stays null. An empty string passes through the loop and comes back empty.
            if (value == null)
                return null;
            // The capacity is only a starting size; the buffer grows by two characters for each
            // escaped character.
            var sb = new System.Text.StringBuilder(value.Length);
            foreach (char ch in value)
            {
                // Each character is handled on its own, so an escaped backslash is never looked at
                // again. Example: a*(b becomes a\2a\28b.
                switch (ch)
                {
                    case '\\': sb.Append("\\5c"); break;
                    case '*': sb.Append("\\2a"); break;
                    case '(': sb.Append("\\28"); break;
                    case ')': sb.Append("\\29"); break;
                    case '\0': sb.Append("\\00"); break;
                    default: sb.Append(ch); break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Looks up one user by distinguished name and returns one row per memberOf value. Each row
        /// holds the first RDN value of the group and an LDAP path made from dirEntry.Path plus the
        /// group DN. The err string is used as a running trace: each step appends a line, and the
        /// caller sees the text through ref.
        /// </summary>
        public static Collection<Collection<string>> GetGroups(DirectoryEntry dirEntry, string userDN, ref string err)
        {
            Collection<Collection<string>> adGroups = new Collection<Collection<string>>();

            //create an instance of the DirectorySearcher object 
            DirectorySearcher userSearcher = new DirectorySearcher(dirEntry);
            //create the search filter 
            userSearcher.Filter = String.Format("(&(objectClass=user)(distinguishedName={0}))", EscapeFilterValue(userDN));     
            //add the property to load (only the groups (the user is a member of) property)
            userSearcher.PropertiesToLoad.Add("memberOf");
            // Any failure inside is caught below and rethrown as a plain Exception carrying only
            // the message text. This includes a missing user, where FindOne returns null and
            // reading Properties throws.
            try
            {
                // Appends to whatever err already holds rather than replacing it, so repeated
                // calls build one log.
                err += Environment.NewLine;
                err += "trying to find user: " + userDN + Environment.NewLine;
                //execute the search - it returns the found user 
                SearchResult result = userSearcher.FindOne();
                //get the amount of groups, the user is a member of 
                int groupCount = result.Properties["memberOf"].Count;
                err += "number of groups: " + groupCount.ToString() + Environment.NewLine;
                //loop through groups and add them to the return variable            

                for (int j = 0; j < groupCount; j++)
                {
                   
                    //get the group 
                    string temp = result.Properties["memberOf"][j].ToString();
                    // The search starts at index 1, so the separator sought is the first one after
                    // the attribute type. Example: CN=Admins,OU=Groups,DC=corp gives equalsIndex 2
                    // and commaIndex 9.
                    int equalsIndex = temp.IndexOf("=", 1);
                    int commaIndex = temp.IndexOf(",", 1);
                    // A value with no = after position 0 ends the whole method with null. Rows
                    // already collected are dropped, and the trace lines for the rest are not
                    // written.
                    if (equalsIndex == -1)
                    {
                        // Callers must handle null as well as a collection.
                        return null;
                    }
                    // Length is commaIndex - equalsIndex - 1. For CN=Admins,OU=Groups that is
                    // Substring(3, 6) = Admins. A value with no comma makes the length negative;
                    // Substring throws, and the catch below rethrows it.
                    string _groupName = temp.Substring((equalsIndex + 1), (commaIndex - equalsIndex) - 1);
                    // The DN is appended after a slash to the searcher's root path, so the path
                    // keeps the root's server and protocol prefix.
                    string _groupLdapPath = dirEntry.Path + "/" + temp;
                    if (!adGroups.Contains(new Collection<string>() { _groupName, _groupLdapPath }))
                    {
                        adGroups.Add(new Collection<string>() { _groupName, _groupLdapPath });
                    }
                }
                // Records how many rows ended up in the result.
                err += "groups added to results: " + adGroups.Count.ToString() + Environment.NewLine;
            }
            catch (Exception e)
            {
                // The original stack trace and exception type are not carried into the new
                // exception; only text is kept.
                String msg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                //If we have more information concerning this exception, append it to the error message
                if (e.InnerException != null)
                {
                    // The inner exception's full ToString, including its stack text, is added to
                    // the message when present.
                    if (e.InnerException.ToString().Length > 0)
                    {
                        msg += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                }
                // The trace held in err is not reset on failure, so it still shows the steps
                // reached before the error.
                throw new Exception(msg);
            }

            return adGroups;
        }

        /// <summary>
        /// Returns one row per attribute set on the object. Each row starts with the attribute
        /// name, followed by each of its values as a string. The passed entry is re-pointed at
        /// objectPath, so the caller's entry keeps that path afterwards.
        /// </summary>
        public static Collection<Collection<string>> GetUsedAttributes(DirectoryEntry de, string objectPath)
        {
            // This is the same object as de, not a copy, so setting Path changes the caller's
            // entry.
            DirectoryEntry dirEntry = de;
            dirEntry.Path = objectPath;

            // Rows are filled in two passes: names first, then values matched to rows by position.
            Collection<Collection<string>> _property = new Collection<Collection<string>>();

            //Force cache refresh.
            dirEntry.RefreshCache();

            //Get all the parameter names.
            foreach (String propertyName in dirEntry.Properties.PropertyNames)
            {
                // Each row starts as a one-element collection holding the attribute name; the
                // value pass appends to it.
                _property.Add(new Collection<string> { propertyName });
            }

            // Index into _property. The pass relies on Properties.Values listing attributes in the
            // same order as PropertyNames.
            int i = 0;
            // Get the values for those parameters.
            foreach (PropertyValueCollection propertyValue in dirEntry.Properties.Values)
            {
                // Multi-valued attributes add one string per value. Example: a row could read
                // objectClass, top, person, user.
                foreach( object aPropertyValue in propertyValue )
                {
                    // Values are converted with ToString, so binary or COM-typed values show up as
                    // their type name instead of their content.
                    _property[i].Add(aPropertyValue.ToString());
                }
                // Moves to the next row whether or not the attribute produced any values.
                i++;
            }
            return _property;
        }

        /// <summary>
        /// Removes every value of one attribute from the object at objectPath. Returns true when
        /// the attribute was present and was committed as cleared. The name match is exact and
        /// case-sensitive.
        /// </summary>
        public static bool ClearAttributeByName(DirectoryEntry de, string objectPath, string attributeName)
        {
            // Like GetUsedAttributes, this re-points the caller's own entry.
            DirectoryEntry dirEntry = de;
            dirEntry.Path = objectPath;

            //Force cache refresh.
            dirEntry.RefreshCache();
            // Stays false when the attribute is absent, so false means nothing was written, not
            // that the write failed. A failed commit throws instead.
            bool _needUpdate = false;

            //Get all the parameter names.
            foreach (String propertyName in dirEntry.Properties.PropertyNames)
            {
                // Compared with ==, so cn and CN count as different names here.
                if (propertyName.ToString() == attributeName)
                {
                    // Setting Value to null marks the attribute for removal; nothing reaches the
                    // directory until CommitChanges.
                    dirEntry.Properties[propertyName.ToString()].Value = null;
                    // Commits inside the loop as soon as the match is found; no other attribute is
                    // touched.
                    dirEntry.CommitChanges();
                    _needUpdate = true;

                }
            }
            return _needUpdate;
        }

        /// <summary>
        /// Serialized through DataContract. Only fields marked DataMember travel, so the encrypted
        /// private settings and the plain public fields are included and the live DirectoryEntry is
        /// not.
        /// </summary>
        [DataContract]
        public class ADConnection
        {
            /// <summary>
            /// Holds the entry built by getADConnection. It is not serialized, so after
            /// deserialization it is null until getADConnection runs again, and Close then has
            /// nothing to dispose.
            /// </summary>
            [NonSerialized]
            DirectoryEntry dEntry;

            /// <summary>
            /// Stored as Encrypt.TripleDES ciphertext; each method that needs the plain user name
            /// decrypts it again.
            /// </summary>
            [DataMember]
            string username;

            /// <summary>
            /// Ciphertext of the password. The plain copy is kept separately in pass.
            /// </summary>
            [DataMember]
            string password;

            /// <summary>
            /// Kept in encrypted form like the other settings. The methods below compare it against
            /// "https" to decide whether to add AuthenticationTypes.Encryption.
            /// </summary>
            [DataMember]
            string protocol;

            /// <summary>
            /// Ciphertext of the LDAP path. getADConnection splits the decrypted value on :// and
            /// expects text on both sides of it.
            /// </summary>
            [DataMember]
            string path;

            [DataMember]
            string logonType;
            [DataMember]
            string logonTypeProvider;
            /// <summary>
            /// The password exactly as given to the constructor, not encrypted.
            /// </summary>
            [DataMember]
            public string pass;

            /// <summary>
            /// AD site name. When it is set, getADConnection looks for a domain controller in that
            /// site instead of using the path's server. Matching against msDS-SiteName ignores
            /// case.
            /// </summary>
            [DataMember]
            public string filterSite;

            [DataMember]
            public string domain;

            /// <summary>
            /// LDAP path searched for domain controller computer objects during site-based
            /// discovery.
            /// </summary>
            [DataMember]
            public string siteLdapRootPath;
            /// <summary>
            /// Zero means no port is added to built paths. Any other value is inserted as :port
            /// after the chosen host name.
            /// </summary>
            [DataMember]
            public int port;

            /// <summary>
            /// Encrypts six of the settings with the same key and keeps the rest as given. The key
            /// is read from Globals.GetString(Globals.lsb) for each call.
            /// </summary>
            public ADConnection(string _path, string _username, string _password, string _protocol, string _logonType, string _logonTypeProvider, string _filterSite, string _domain, string _siteLdapRootPath, int _port)
            {

                // Whatever Encrypt.TripleDES does with a null or empty argument decides what later
                // decrypts back; the checks below treat empty or whitespace credentials as absent.
                username = Encrypt.TripleDES(_username, Globals.GetString(Globals.lsb));
                password = Encrypt.TripleDES(_password, Globals.GetString(Globals.lsb));
                protocol = Encrypt.TripleDES(_protocol, Globals.GetString(Globals.lsb));
                logonType = Encrypt.TripleDES(_logonType, Globals.GetString(Globals.lsb));
                logonTypeProvider = Encrypt.TripleDES(_logonTypeProvider, Globals.GetString(Globals.lsb));
                path = Encrypt.TripleDES(_path, Globals.GetString(Globals.lsb));
                // pass keeps the same password that was just encrypted into password.
                pass = _password;
                filterSite = _filterSite;
                domain = _domain;
                siteLdapRootPath = _siteLdapRootPath;
                port = _port;
            }

            /// <summary>
            /// Lists the names of all site objects in the forest's configuration partition. It
            /// first reads configurationNamingContext from rootDSE, then searches that partition
            /// for objectClass=site.
            /// </summary>
            public List<string> GetDirectorySites()
            {
                string _username = Decrypt.TripleDES(username, Globals.GetString(Globals.lsb));
                string _password = Decrypt.TripleDES(password, Globals.GetString(Globals.lsb));
                DirectoryEntry configurationContainer;
                // Blank or whitespace credentials mean binding as the current Windows identity;
                // otherwise the stored credentials are used.
                if (string.IsNullOrWhiteSpace(_username) || string.IsNullOrWhiteSpace(_password))
                {
                    configurationContainer = new DirectoryEntry("LDAP://rootDSE");
                }
                else
                {
                    if (protocol != "https")
                    {
                        configurationContainer = new DirectoryEntry("LDAP://rootDSE", _username, _password);
                    }
                    else
                    {
                        configurationContainer = new DirectoryEntry("LDAP://rootDSE", _username, _password, AuthenticationTypes.Encryption);
                    }
                }
                // Reading Properties binds to rootDSE, so bad credentials or an unreachable
                // directory fail here. A missing attribute makes Value null and ToString throws.
                string distinguishedName = configurationContainer.Properties["configurationNamingContext"].Value.ToString();
                DirectoryEntry searchRoot;
                // The same credential choice is repeated for the configuration partition, so both
                // binds use the same identity.
                if (string.IsNullOrWhiteSpace(_username) || string.IsNullOrWhiteSpace(_password))
                {
                    searchRoot = new DirectoryEntry("LDAP://" + distinguishedName);
                }
                else
                {
                    if (protocol != "https")
                    {
                        searchRoot = new DirectoryEntry("LDAP://" + distinguishedName, _username, _password);
                    }
                    else
                    {
                        searchRoot = new DirectoryEntry("LDAP://" + distinguishedName, _username, _password, AuthenticationTypes.Encryption);
                    }
                }

                // Only the name attribute is requested, which keeps each result small.
                DirectorySearcher adSearcher = new DirectorySearcher(searchRoot)
                {
                    Filter = "(objectClass=site)",
                    PropertiesToLoad =
                {
                    "name"
                }
                };

                SearchResultCollection result_collection = adSearcher.FindAll();
                List<string> final_results = new List<string>();
                foreach (SearchResult item in result_collection)
                {
                    // Uses the first value of name; a site result without that value would throw.
                    string name = item.Properties["name"][0].ToString();
                    final_results.Add(name);
                }
                // Returned in the order FindAll produced them; no sorting is applied.
                return final_results;
            }

            /// <summary>
            /// Measures ICMP round-trip time to a host. It returns the time in milliseconds, or -1
            /// when the reply is not Success or when Send throws.
            /// </summary>
            static int Pinger(string address)
            {
                // The Ping object is not disposed here.
                System.Net.NetworkInformation.Ping pingSender = new System.Net.NetworkInformation.Ping();
                try
                {
                    // Timeout is 3 * 1000 ms, so each unreachable host can add up to three
                    // seconds. Hosts are pinged one after another, so discovery slows as the
                    // number of controllers in the site grows.
                    System.Net.NetworkInformation.PingReply reply = pingSender.Send(address, 3 * 1000);
                    if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
                        return (int)reply.RoundtripTime;
                }
                catch
                {
                }
                // -1 is the only failure value. Callers filter on responsetime >= 0, so a reply of
                // 0 ms still counts as reachable.
                return -1;
            }

            /// <summary>
            /// Builds and test-binds the DirectoryEntry described by the stored settings. Two
            /// choices select the branch: whether credentials are present, and whether filterSite
            /// is set. With a site, it searches siteLdapRootPath for computer objects in that site,
            /// pings each one and rebuilds the path around the fastest responder. The entry is kept
            /// in dEntry for Close and also returned.
            /// </summary>
            public DirectoryEntry getADConnection()
            {
                string _path = Decrypt.TripleDES(path, Globals.GetString(Globals.lsb));
                string _username = Decrypt.TripleDES(username, Globals.GetString(Globals.lsb));
                string _password = Decrypt.TripleDES(password, Globals.GetString(Globals.lsb));
                string _logonType = Decrypt.TripleDES(logonType, Globals.GetString(Globals.lsb));
                string _logonTypeProvider = Decrypt.TripleDES(logonTypeProvider, Globals.GetString(Globals.lsb));
                // Uses IsNullOrEmpty, so credentials that are only whitespace still count as
                // present here. The other methods in this class use IsNullOrWhiteSpace.
                if (string.IsNullOrEmpty(_username) || string.IsNullOrEmpty(_password))
                {
                    if (string.IsNullOrEmpty(filterSite))
                    {

                        // Regex.Split on :// yields the protocol and the rest. A path without ://
                        // has no element 1, and the indexer throws IndexOutOfRangeException.
                        if (string.IsNullOrEmpty(Regex.Split(_path, "://")[1]))
                        {
                            // With nothing after the protocol, a parameterless DirectoryEntry is
                            // used, leaving the bind target to the default.
                            dEntry = new DirectoryEntry();
                        }
                        else
                        {
                            // The decrypted path is used as it is, bound with the current Windows
                            // identity.
                            dEntry = new DirectoryEntry(_path);
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(Regex.Split(_path, "://")[1]))
                        {
                            //no specific domain controller was given, we will search all domain controllers and use the one that 
                            //has the shortest response time and belongs to the given AD site we are using to connect to.
                            DirectoryEntry root = new DirectoryEntry(siteLdapRootPath);
                            // The root and searcher are disposed at the end of this branch. If an
                            // exception is thrown first, they are not.
                            DirectorySearcher searcher = new DirectorySearcher(root);
                            // Uses the bitwise-AND matching rule on userAccountControl, so a
                            // computer matches when bit 8192 is set. The comment above treats
                            // these as domain controllers.
                            searcher.Filter = "(&(objectCategory=computer)(objectClass=computer)(userAccountControl:1.2.840.113556.1.4.803:=8192))";
                            // name is pinged, msDS-SiteName filters by site, and dnshostname
                            // supplies the values passed on for building the new path.
                            searcher.PropertiesToLoad.AddRange(new string[] { "name", "msDS-SiteName", "dnshostname" });
                            SearchResultCollection results = searcher.FindAll();
                            List<SearchResult> list = new List<SearchResult>();
                            foreach (SearchResult result in results)
                            {
                                // A computer without msDS-SiteName makes [0] throw, which aborts
                                // the whole lookup.
                                string _name = result.Properties["msDS-SiteName"][0].ToString();
                                if (_name.ToLower().Equals(filterSite.ToLower()))
                                {
                                    list.Add(result);
                                }
                            }

                            // Pings each computer in the site by its name, drops those that
                            // returned -1, sorts the rest by fastest time, and projects them. The
                            // fourth argument is dnshostname lowercased with the lowercased name
                            // plus a dot removed. Example: name DC01 and dnshostname
                            // DC01.corp.local give corp.local. The fifth argument is the full
                            // dnshostname.
                            List<d<string, int, string, string, string>> adrs = list.Cast<SearchResult>()
                                .Select(result =>
                                    new c<SearchResult, int>(result, Pinger(result.Properties["name"][0].ToString()))).Where(a => a.responsetime >= 0)
                                    .OrderBy(a => a.responsetime)
                                    .Select(a => new d<string, int, string, string, string>(a.result.Properties["name"][0].ToString(), a.responsetime, a.result.Properties["msDS-SiteName"][0].ToString(), a.result.Properties["dnshostname"][0].ToString().ToLower().Replace(a.result.Properties["name"][0].ToString().ToLower() + ".", ""), a.result.Properties["dnshostname"][0].ToString())).ToList();
                            // Thrown when no computer in the site answered a ping, including when
                            // the site name matched nothing.
                            if (adrs.Count == 0) throw new Exception("No Domain Controller found for the given AD site.");

                            // spl[0] keeps the protocol text as written, such as LDAP. Everything
                            // after it is lowercased in the branches below.
                            string[] spl = Regex.Split(_path, "://");
                            string _ldapRootPath = "";

                            if (!string.IsNullOrWhiteSpace(spl[1]) && spl[1].ToLower().Contains(adrs.First().Domain.ToLower()))
                            {
                                //this means that there is already a domain inside
                                // LDAP://server/OU=test,DC=example,DC=local is not null and contains the domain
                                if(port!= 0)
                                {
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName + ":" + port + spl[1].ToLower().Replace(adrs.First().Domain.ToLower(), "");
                                }
                                else
                                {
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName + spl[1].ToLower().Replace(adrs.First().Domain.ToLower(), "");
                                }
                            }
                            else if (!string.IsNullOrWhiteSpace(spl[1]))
                            {
                                //this means that there isn't already a domain inside, but there is an OU
                                //LDAP://OU=test,DC=example,DC=local
                                //there is no domain name, so we just add it to the path.
                                if(port != 0)
                                {
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName + ":" + port + "/" + spl[1].ToLower().Replace(adrs.First().Domain.ToLower(), "");
                                }
                                else
                                {
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName + "/" + spl[1].ToLower().Replace(adrs.First().Domain.ToLower(), "");
                                }
                            }
                            else
                            {
                                //nothing after the protocol
                                //LDAP:// 
                                if(port != 0)
                                {
                                    // Reached when the remainder is empty or whitespace; the
                                    // result is just the protocol and the chosen host, plus the
                                    // port when it is not zero.
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName + ":" + port;
                                }
                                else
                                {
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName;
                                }
                                
                            }

                            // Both branches build the entry from _ldapRootPath in the same way,
                            // with no credentials.
                            if (!string.IsNullOrEmpty(spl[1]))
                            {
                                dEntry = new DirectoryEntry(_ldapRootPath);
                            }
                            else
                            {
                                dEntry = new DirectoryEntry(_ldapRootPath);
                            }

                            // Disposal happens only after dEntry has been created, and only on the
                            // success path.
                            searcher.Dispose();
                            root.Dispose();
                        
                        }
                        else
                        {
                            //a specific domain controller
                            DirectoryEntry root = new DirectoryEntry(siteLdapRootPath);
                            DirectorySearcher searcher = new DirectorySearcher(root);
                            searcher.Filter = "(&(objectCategory=computer)(objectClass=computer)(userAccountControl:1.2.840.113556.1.4.803:=8192))";
                            searcher.PropertiesToLoad.AddRange(new string[] { "name", "msDS-SiteName", "dnshostname" });
                            SearchResultCollection results = searcher.FindAll();
                            List<SearchResult> list = new List<SearchResult>();
                            foreach (SearchResult result in results)
                            {
                                // Site names are compared after lowercasing both sides, so
                                // Default-First-Site-Name matches default-first-site-name.
                                string _name = result.Properties["msDS-SiteName"][0].ToString();
                                if (_name.ToLower().Equals(filterSite.ToLower()))
                                {
                                    list.Add(result);
                                }
                            }
                            // Same filter, ping and sort steps as the discovery above; First()
                            // below is the fastest reachable controller.
                            List<d<string, int, string, string, string>> adrs = list.Cast<SearchResult>()
                            .Select(result =>
                                new c<SearchResult, int>(result, Pinger(result.Properties["name"][0].ToString()))).Where(a => a.responsetime >= 0)
                                .OrderBy(a => a.responsetime)
                                .Select(a => new d<string, int, string, string, string>(a.result.Properties["name"][0].ToString(), a.responsetime, a.result.Properties["msDS-SiteName"][0].ToString(), a.result.Properties["dnshostname"][0].ToString().ToLower().Replace(a.result.Properties["name"][0].ToString().ToLower() + ".", ""), a.result.Properties["dnshostname"][0].ToString())).ToList();
                            // The connection cannot be built without at least one reachable
                            // controller in the site.
                            if (adrs.Count == 0) throw new Exception("No Domain Controller found for the given AD site.");

                             string[] spl = Regex.Split(_path, "://");
                            string _ldapRootPath = "";

                            // Whether the path already contains the domain text decides whether a
                            // slash is inserted between host and remainder.
                            if (!string.IsNullOrWhiteSpace(spl[1]) && spl[1].ToLower().Contains(adrs.First().Domain.ToLower()))
                            {
                                //this means that there is already a domain inside
                                // LDAP://server/OU=test,DC=example,DC=local is not null and contains the domain
                                if(port!= 0)
                                {
                                    // The port goes between the host and the remainder, so the
                                    // remainder must start with a slash to give a valid path.
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName + ":" + port + spl[1].ToLower().Replace(adrs.First().Domain.ToLower(), "");
                                }
                                else
                                {
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName + spl[1].ToLower().Replace(adrs.First().Domain.ToLower(), "");
                                }
                            }
                            else if (!string.IsNullOrWhiteSpace(spl[1]))
                            {
                                //this means that there isn't already a domain inside, but there is an OU
                                //LDAP://OU=test,DC=example,DC=local
                                //there is no domain name, so we just add it to the path.
                                if(port != 0)
                                {
                                    // Adds the slash itself because the remainder here starts
                                    // directly with the OU or DC part.
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName + ":" + port + "/"  + spl[1].ToLower().Replace(adrs.First().Domain.ToLower(), "");
                                }
                                else
                                {
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName + "/"  + spl[1].ToLower().Replace(adrs.First().Domain.ToLower(), "");
                                }
                                
                            }
                            else
                            {
                                //nothing after the protocol
                                //LDAP:// 
                                if(port != 0)
                                {
                                    // Only reached with a whitespace-only remainder, since an
                                    // empty one took the other outer branch.
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName + ":" + port;
                                }
                                else
                                {
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName;
                                }
                                
                            }

                            if (!string.IsNullOrEmpty(spl[1]))
                            {
                                // Both branches create the entry the same way from _ldapRootPath,
                                // without credentials.
                                dEntry = new DirectoryEntry(_ldapRootPath);
                            }
                            else
                            {
                                dEntry = new DirectoryEntry(_ldapRootPath);
                            }

                            searcher.Dispose();
                            root.Dispose();
                        }

                    }
                }
                else
                {
                    // From here on, credentials are present, and each entry is created with them.
                    if (string.IsNullOrEmpty(filterSite))
                    {
                        if (string.IsNullOrEmpty(Regex.Split(_path, "://")[1]))
                        {
                            // Takes the Path of a parameterless DirectoryEntry to fill an empty
                            // remainder, then disposes that temporary entry.
                            var de = new DirectoryEntry();
                            _path = de.Path;
                            de.Dispose();
                        }
                        // The https branch adds AuthenticationTypes.Encryption to the bind; the
                        // other branch passes credentials only.
                        if (protocol != "https")
                        {
                            dEntry = new DirectoryEntry(_path, _username, _password);
                        }
                        else
                        {
                            dEntry = new DirectoryEntry(_path, _username, _password, AuthenticationTypes.Encryption);
                        }
                    }
                    else
                    {
                        // Discovery with credentials: unlike the credential-less branches, the
                        // root used for the computer search is bound with the stored user name and
                        // password.
                        if (string.IsNullOrEmpty(Regex.Split(_path, "://")[1]))
                        {
                            //no specific domain controller was given, we will search all domain controllers and use the one that 
                            //has the shortest response time and belongs to the given AD site we are using to connect to.
                            DirectoryEntry root = new DirectoryEntry(siteLdapRootPath, _username, _password);
                            DirectorySearcher searcher = new DirectorySearcher(root);
                            searcher.Filter = "(&(objectCategory=computer)(objectClass=computer)(userAccountControl:1.2.840.113556.1.4.803:=8192))";
                            searcher.PropertiesToLoad.AddRange(new string[] { "name", "msDS-SiteName", "dnshostname" });
                            SearchResultCollection results = searcher.FindAll();
                            List<SearchResult> list = new List<SearchResult>();
                            foreach (SearchResult result in results)
                            {
                                // Throws if a computer object lacks msDS-SiteName, ending
                                // discovery with that exception.
                                string _name = result.Properties["msDS-SiteName"][0].ToString();
                                if (_name.ToLower().Equals(filterSite.ToLower()))
                                {
                                    list.Add(result);
                                }
                            }

                            // Same filter, ping and sort steps; pings go out as ICMP from this
                            // process and are not tied to the directory credentials.
                            List<d<string, int, string, string, string>> adrs = list.Cast<SearchResult>()
                                .Select(result =>
                                    new c<SearchResult, int>(result, Pinger(result.Properties["name"][0].ToString()))).Where(a => a.responsetime >= 0)
                                    .OrderBy(a => a.responsetime)
                                    .Select(a => new d<string, int, string, string, string>(a.result.Properties["name"][0].ToString(), a.responsetime, a.result.Properties["msDS-SiteName"][0].ToString(), a.result.Properties["dnshostname"][0].ToString().ToLower().Replace(a.result.Properties["name"][0].ToString().ToLower() + ".", ""), a.result.Properties["dnshostname"][0].ToString())).ToList();
                            // Ends the call before any entry is created, so dEntry keeps whatever
                            // value it held before.
                            if (adrs.Count == 0) throw new Exception("No Domain Controller found for the given AD site.");

                            string[] spl = Regex.Split(_path, "://");
                            string _ldapRootPath = "";

                            // Same three path shapes as the credential-less branches: remainder
                            // containing the domain text, other non-blank remainder, or blank
                            // remainder.
                            if (!string.IsNullOrWhiteSpace(spl[1]) && spl[1].ToLower().Contains(adrs.First().Domain.ToLower()))
                            {
                                //this means that there is already a domain inside
                                // LDAP://server/OU=test,DC=example,DC=local is not null and contains the domain
                                if(port!= 0)
                                {
                                    // The remainder is lowercased, so the OU and DC names in the
                                    // built path come out in lower case.
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName + ":" + port + spl[1].ToLower().Replace(adrs.First().Domain.ToLower(), "");
                                }
                                else
                                {
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName + spl[1].ToLower().Replace(adrs.First().Domain.ToLower(), "");
                                }
                            }
                            else if (!string.IsNullOrWhiteSpace(spl[1]))
                            {
                                //this means that there isn't already a domain inside, but there is an OU
                                //LDAP://OU=test,DC=example,DC=local
                                //there is no domain name, so we just add it to the path.
                                if(port != 0)
                                {
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName + ":" + port + "/" + spl[1].ToLower().Replace(adrs.First().Domain.ToLower(), "");
                                }
                                else
                                {
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName + "/" + spl[1].ToLower().Replace(adrs.First().Domain.ToLower(), "");
                                }
                                
                            }
                            else
                            {
                                //nothing after the protocol
                                //LDAP:// 
                                if(port != 0)
                                {
                                    // Blank remainder: the path names only the chosen host and
                                    // optional port.
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName + ":" + port;
                                }
                                else
                                {
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName;
                                }
                                
                            }
                            // The final entry uses the stored credentials, with Encryption in the
                            // https branch.
                            if (protocol != "https")
                            {
                                dEntry = new DirectoryEntry(_ldapRootPath, _username, _password);
                            }
                            else
                            {
                                dEntry = new DirectoryEntry(_ldapRootPath, _username, _password, AuthenticationTypes.Encryption);
                            }

                            // The temporary search objects are released once dEntry exists.
                            searcher.Dispose();
                            root.Dispose();
                        }
                        else
                        {
                            // With a server named in the path and a site set, the controller is
                            // still rediscovered. The named server appears in the result only if
                            // it is part of the remainder that is kept.
                            DirectoryEntry root = new DirectoryEntry(siteLdapRootPath, _username, _password);
                            DirectorySearcher searcher = new DirectorySearcher(root);
                            searcher.Filter = "(&(objectCategory=computer)(objectClass=computer)(userAccountControl:1.2.840.113556.1.4.803:=8192))";
                            searcher.PropertiesToLoad.AddRange(new string[] { "name", "msDS-SiteName", "dnshostname" });
                            SearchResultCollection results = searcher.FindAll();
                            List<SearchResult> list = new List<SearchResult>();
                            foreach (SearchResult result in results)
                            {
                                // The site name is read from the first value only.
                                string _name = result.Properties["msDS-SiteName"][0].ToString();
                                if (_name.ToLower().Equals(filterSite.ToLower()))
                                {
                                    list.Add(result);
                                }
                            }

                            // Ping results decide the order; ties keep the order of the search
                            // results, because OrderBy is stable.
                            List<d<string, int, string, string, string>> adrs = list.Cast<SearchResult>()
                            .Select(result =>
                                new c<SearchResult, int>(result, Pinger(result.Properties["name"][0].ToString()))).Where(a => a.responsetime >= 0)
                                .OrderBy(a => a.responsetime)
                                .Select(a => new d<string, int, string, string, string>(a.result.Properties["name"][0].ToString(), a.responsetime, a.result.Properties["msDS-SiteName"][0].ToString(), a.result.Properties["dnshostname"][0].ToString().ToLower().Replace(a.result.Properties["name"][0].ToString().ToLower() + ".", ""), a.result.Properties["dnshostname"][0].ToString())).ToList();
                            // Same failure as the other branches when no controller in the site is
                            // reachable.
                            if (adrs.Count == 0) throw new Exception("No Domain Controller found for the given AD site.");

                            string[] spl = Regex.Split(_path, "://");
                            string _ldapRootPath = "";

                            // Contains is tested on the lowercased remainder against the
                            // lowercased Domain text.
                            if (!string.IsNullOrWhiteSpace(spl[1]) && spl[1].ToLower().Contains(adrs.First().Domain.ToLower()))
                            {
                                //this means that there is already a domain inside
                                // LDAP://server/OU=test,DC=example,DC=local is not null and contains the domain
                                if(port!= 0)
                                {
                                    // Replace removes every occurrence of the Domain text from the
                                    // remainder, not just the first one.
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName + ":" + port + spl[1].ToLower().Replace(adrs.First().Domain.ToLower(), "");
                                }
                                else
                                {
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName + spl[1].ToLower().Replace(adrs.First().Domain.ToLower(), "");
                                }
                            }
                            else if (!string.IsNullOrWhiteSpace(spl[1]))
                            {
                                //this means that there isn't already a domain inside, but there is an OU
                                //LDAP://OU=test,DC=example,DC=local
                                //there is no domain name, so we just add it to the path.
                                if(port != 0)
                                {
                                    // The slash is added because no host part is left in the
                                    // remainder.
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName + ":" + port + "/" + spl[1].ToLower().Replace(adrs.First().Domain.ToLower(), "");
                                }
                                else
                                {
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName + "/" + spl[1].ToLower().Replace(adrs.First().Domain.ToLower(), "");
                                }
                                
                            }
                            else
                            {
                                //nothing after the protocol
                                //LDAP:// 
                                if(port != 0)
                                {
                                    // Only the protocol, host and port make up the path here.
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName + ":" + port;
                                }
                                else
                                {
                                    _ldapRootPath = spl[0] + "://" + adrs.First().FullName;
                                }
                                
                            }
                            // Credentials and optional Encryption are applied the same way as in
                            // the no-site branch.
                            if (protocol != "https")
                            {
                                dEntry = new DirectoryEntry(_ldapRootPath, _username, _password);
                            }
                            else
                            {
                                dEntry = new DirectoryEntry(_ldapRootPath, _username, _password, AuthenticationTypes.Encryption);
                            }
                            // Disposed only when all of the steps above succeed.
                            searcher.Dispose();
                            root.Dispose();
                        }
                    }
                }
                // Clears the local references to the decrypted strings; the encrypted fields
                // remain, so the method can be called again.
                _password = null;
                _path = null;
                _username = null;
                //test the connection.
                DirectorySearcher dSearch = new DirectorySearcher(dEntry);
                dSearch.FindOne();
                dSearch.Dispose();
                // Returns the same object stored in dEntry, so a later Close disposes the entry
                // the caller holds.
                return dEntry;
            }

            /// <summary>
            /// Returns true on every call; no other state is read or changed.
            /// </summary>
            public bool DisableImpersonation()
            {
                bool error = true;
                return error;
            }

            /// <summary>
            /// Disposes the stored entry and blanks several stored settings. If dEntry is null or
            /// Dispose throws, the catch ends the method before any field is cleared.
            /// </summary>
            public void Close()
            {
                try
                {
                    // This must come first, because an exception here skips the field resets that
                    // follow.
                    dEntry.Dispose();
                    // After these resets, decrypting username, password or path works from blank
                    // text, so the connection must be constructed again before reuse.
                    username = "";
                    password = "";
                    path = "";
                    protocol = "";
                    pass = "";
                }
                catch { }
            }

            /// <summary>
            /// Creates an entry for the given LDAP path using the stored credentials, or the
            /// current identity when they are blank. It is not test-bound, so errors appear on
            /// first use.
            /// </summary>
            public DirectoryEntry CrateNewEntry(string newEntry)
            {
                string _username = Decrypt.TripleDES(username, Globals.GetString(Globals.lsb));
                string _password = Decrypt.TripleDES(password, Globals.GetString(Globals.lsb));
                if (string.IsNullOrWhiteSpace(_username) || string.IsNullOrWhiteSpace(_password))
                {
                    // No credentials are passed, so the bind uses the current Windows identity.
                    return new DirectoryEntry(newEntry);
                }
                else
                {
                    if (protocol != "https")
                    {
                        // Returned unbound; binding happens when a property or child is first
                        // touched.
                        return new DirectoryEntry(newEntry, _username, _password);
                    }
                    else
                    {
                        return new DirectoryEntry(newEntry, _username, _password, AuthenticationTypes.Encryption);
                    }
                }
            }

            /// <summary>
            /// Lists the members of one group as rows: each member's ADsPath, then the values of
            /// the comma-separated attributes asked for. The group is found by cn under root, or by
            /// the distinguished name read from groupPath when one is given.
            /// </summary>
            public Collection<Collection<string>> GetADUsersInGroup(DirectoryEntry root, string groupName,
                string groupPath, string attributesToRetrieve)
            {
                // Saved so root can be pointed at the group temporarily and then restored.
                var currentRootPath = root.Path;

                SearchResult result;
                DirectorySearcher searcher = new DirectorySearcher(root);
                string _username = Decrypt.TripleDES(username, Globals.GetString(Globals.lsb));
                string _password = Decrypt.TripleDES(password, Globals.GetString(Globals.lsb));
                if (groupPath == null)
                {
                    // Without a path, the group is matched by common name only. If several objects
                    // under root share that cn, FindOne returns whichever comes first.
                    searcher.Filter = String.Format("(cn={0})", EscapeFilterValue(groupName));
                }
                else
                {

                    // Re-points the caller's root entry to read the group's distinguishedName. If
                    // that read throws, root keeps groupPath, because the restore below is
                    // skipped.
                    root.Path = groupPath;
                    // Reading Properties binds to groupPath. A missing distinguishedName makes
                    // Value null and ToString throw.
                    searcher.Filter = String.Format("(distinguishedName={0})", EscapeFilterValue(root.Properties["distinguishedName"].Value.ToString()));
                    root.Path = currentRootPath;
                }
                searcher.PropertiesToLoad.Add("member");
                // A group that is not found leaves result null, and the method returns an empty
                // collection.
                result = searcher.FindOne();
                Collection<Collection<string>> m_group_users = new Collection<Collection<string>>();
                if (result != null)
                {
                    // Invokes the ADSI Members method on the group, which yields one COM object
                    // per direct member. Nested group members are not expanded.
                    foreach (object member in (System.Collections.IEnumerable)result.GetDirectoryEntry().Invoke("Members"))
                    {
                        // Wraps each member object in a DirectoryEntry, which is disposed after
                        // its row is filled.
                        using (DirectoryEntry myDirectoryEntry = new DirectoryEntry(member))
                        {
                            m_group_users.Add(new Collection<string>());
                            // The first column of every row is the member's ADsPath.
                            m_group_users[m_group_users.Count - 1].Add(myDirectoryEntry.Path);
                            if (attributesToRetrieve != null)
                            {
                                // Example: "mail, department" splits into mail and department;
                                // each name is trimmed before lookup.
                                var _attributes = attributesToRetrieve.Split(',');
                                foreach (string _attribute in _attributes)
                                {
                                    // A missing or null attribute throws and is skipped silently,
                                    // so rows can have fewer columns than requested and later
                                    // values shift left.
                                    try
                                    {
                                        m_group_users[m_group_users.Count - 1].Add(
                                        myDirectoryEntry.Properties[_attribute.Trim()].Value.ToString());
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                }
                // Empty when the group was not found or has no members.
                return m_group_users;
            }

            /// <summary>
            /// Creates a user named CN=_userName under _root and sets samAccountName, name fields,
            /// description and company, plus any extra attributes. It then commits, adjusts
            /// userAccountControl, allows dial-in and sets the password from _password.
            /// </summary>
            public void CreateUserAccount(DirectoryEntry _root, string _userName, string _userPassword, string _firstName, string _lastName, string _description, string _company, string _password, Collection<Collection<string>> otherAttributes)
            {
                try
                {
                    // The object is only staged here; nothing is written until the first
                    // CommitChanges.
                    DirectoryEntry newUser = _root.Children.Add("CN=" + _userName, "user");
                    // samAccountName is set to the same value used in the CN.
                    newUser.Properties["samAccountName"].Value = _userName;
                    newUser.Properties["sn"].Add(_lastName);
                    newUser.Properties["givenname"].Add(_firstName);
                    // displayname is built as first name, a space, then last name.
                    newUser.Properties["displayname"].Add(_firstName + " " + _lastName);
                    newUser.Properties["description"].Add(_description);
                    newUser.Properties["company"].Add(_company);
                    // Each row uses element 0 as the attribute name and element 1 as the value.
                    // Extra elements are ignored, and a row with fewer than two elements throws.
                    foreach (Collection<string> otherAttribute in otherAttributes)
                    {
                        newUser.Properties[otherAttribute[0]].Add(otherAttribute[1]);
                    }
                    // The first commit creates the object, so the directory fills in
                    // userAccountControl before it is read below.
                    newUser.CommitChanges();
                    //enable account, permissions and set password
                    int val = (int)newUser.Properties["userAccountControl"].Value;
                    // XOR flips the 0x10000 bit instead of setting it. If the new account already
                    // had it, it is turned off. Example: 0x222 ^ 0x10000 = 0x10222.
                    newUser.Properties["userAccountControl"].Value = val ^ 0x10000;
                    //Grant Dial-In permissions.
                    newUser.Properties["msNPAllowDialin"].Add(true);
                    // Setting Password on the newly committed user goes through ADSI, so the bind
                    // must allow the password operation.
                    newUser.Password = _password;
                    //Clear the user password not required flag.
                    newUser.Properties["userAccountControl"].Value = (int)0x200;
                    // The second commit writes userAccountControl and the dial-in flag together.
                    newUser.CommitChanges();
                }
                catch (Exception ex) { throw new Exception(ex.Message); }
            }
        }
    }
}

/*
 * Builds a domain DTO from an AdDomains row. With no site name it only copies fields. With a site
 * name it also binds to the directory, finds computer objects whose msDS-SiteName matches, and
 * pings them through Pinger. It may then rewrite LDAP to target the fastest responding host in
 * that site. Failures during the lookup are swallowed.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting
{
    [DataContract(Name = "ADDomain", IsReference = true)]
    public class AdDomainDto
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string FQDN { get; set; }

        [DataMember]
        public string ShortName { get; set; }

        [DataMember]
        public string LDAP { get; set; }

        [DataMember]
        public string Username { get; set; }

        /// <summary>
        /// Holds domain.Password as stored in the row; only the site branch passes it through
        /// Decrypt.WithAES before binding.
        /// </summary>
        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public bool? IsMachineDomain { get; set; }

        [DataMember]
        public bool UseSSL { get; set; }

        [DataMember]
        public string SiteName { get; set; }

        [DataMember]
        public string SearchScope { get; set; }
        

        /// <summary>
        /// A null domain returns at once and leaves every property at its default. Passing
        /// skipDomainController as true keeps LDAP equal to domain.Ldap, even when a same-site host
        /// is found.
        /// </summary>
        public AdDomainDto(AdDomains domain, bool skipDomainController = false)
        {
            if (domain == null)
                return;


            SiteName = domain.SiteName;
            Password = domain.Password;
                                                                               
            // A blank or whitespace SiteName takes the plain copy path with no directory access.
            if (string.IsNullOrWhiteSpace(SiteName))
            {
                ID = domain.Id;
                FQDN = domain.Name;
                LDAP = domain.Ldap;
                SearchScope = domain.SearchScope;
                // Username is the row's user name joined to domain.Name with an @, and the site
                // branch binds with that joined form.
                Username = domain.Username + "@" + domain.Name;
                IsMachineDomain = domain.IsMachineDomain;
                UseSSL = domain.UseSsl ?? false;
                ShortName = domain.ShortName;

            }
            else
            {
                // Any exception in this block is caught and discarded, and fields already assigned
                // keep their values. Examples are a failed bind, a result missing one of the three
                // loaded attributes, or an Ldap value without "://".
                try
                {
                    // LDAP is set to the stored value first, so an exception before the rewrite
                    // leaves it unchanged.
                    LDAP = domain.Ldap;
                    ID = domain.Id;
                    FQDN = domain.Name;
                    SearchScope = domain.SearchScope;
                    Username = domain.Username + "@" + domain.Name;
                    IsMachineDomain = domain.IsMachineDomain;
                    UseSSL = domain.UseSsl ?? false;
                    ShortName = domain.ShortName;
                    // The key comes from Globals; the decrypted password is used only for this
                    // DirectoryEntry.
                    string password = RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(Password, Globals.GetString(Globals.lsb));
                    var entry = new DirectoryEntry(
                                       domain.Ldap,
                                       Username,
                                       password);

                    DirectorySearcher ds = new DirectorySearcher(entry);
                    // The filter keeps computer objects that meet a userAccountControl bit
                    // condition, and loads only the three attributes the code below reads.
                    ds.Filter = "(&(objectCategory=computer)(objectClass=computer)(userAccountControl:1.2.840.113556.1.4.803:=8192))";
                    ds.PropertiesToLoad.AddRange(new string[] { "name", "msDS-SiteName", "dnshostname" });
                    SearchResultCollection results = ds.FindAll();

                    List<SearchResult> siteResults = new List<SearchResult>();
                    List<SearchResult> results2 = new List<SearchResult>();


                    // Every result goes into results2; those whose msDS-SiteName equals SiteName,
                    // ignoring case, also go into siteResults.
                    foreach (SearchResult searchResult in results)
                    {
                        var siteName = searchResult.Properties["msDS-SiteName"][0].ToString();
                        results2.Add(searchResult);

                        if (siteName.ToLower().Equals(SiteName.ToLower()))
                            siteResults.Add(searchResult);
                    }

                    // Each same-site host is pinged by name, hosts returning -1 are dropped, and
                    // the rest are sorted fastest first. Domain is dnshostname lowercased with the
                    // lowercased name and a dot removed: name X and dnshostname X.y.z give Domain
                    // y.z and FullName X.y.z.
                    var list = siteResults
                        .Cast<SearchResult>()
                        .Select(result => new { result, responsetime = Pinger(result.Properties["name"][0].ToString()) })
                        .Where(a => a.responsetime >= 0)
                        .OrderBy(a => a.responsetime)
                        .Select(a => new
                        {
                            name = a.result.Properties["name"][0].ToString(),
                            responsetime = a.responsetime,
                            mdssiteName = a.result.Properties["msDS-SiteName"][0].ToString(),
                            Domain = a.result.Properties["dnshostname"][0].ToString().ToLower().Replace(a.result.Properties["name"][0].ToString().ToLower() + ".", ""),
                            FullName = a.result.Properties["dnshostname"][0].ToString()
                        }).ToList();

                    // With no reachable host in the site, LDAP stays the stored value.
                    if (list.Count == 0)
                    {
                        LDAP = domain.Ldap;
                    }
                    else
                    {
                        if (!skipDomainController)
                        {
                            // Pings every returned host regardless of site; if domain.Ldap already
                            // contains the host name of any reachable one, ignoring case, the
                            // rewrite is skipped.
                            var user = results2
                                   .Cast<SearchResult>()
                                   .Select(result => new { result, responsetime = Pinger(result.Properties["name"][0].ToString()) })
                                   .Where(a => a.responsetime >= 0)
                                   .OrderBy(a => a.responsetime)
                                   .Select(a => new
                                   {
                                       name = a.result.Properties["name"][0].ToString(),
                                       responsetime = a.responsetime,
                                       mdssiteName = a.result.Properties["msDS-SiteName"][0].ToString(),
                                       Domain = a.result.Properties["dnshostname"][0].ToString().ToLower().Replace(a.result.Properties["name"][0].ToString().ToLower() + ".", ""),
                                       FullName = a.result.Properties["dnshostname"][0].ToString()
                                   }).ToList();

                            foreach (var u in user)
                            {
                                if (domain.Ldap.ToLower().Contains(u.FullName.ToLower()))
                                {
                                    skipDomainController = true;
                                    break;
                                }
                            }
                        }

                        if (!skipDomainController)
                        {
                            string[] resultDoamin = Regex.Split(domain.Ldap, "://");
                            string test = "";
                            if (!string.IsNullOrWhiteSpace(resultDoamin[1]) && resultDoamin[1].ToLower().Contains(list.First().Domain.ToLower()))
                            {
                                test = resultDoamin[0] + "://" + list.First().FullName + resultDoamin[1].ToLower().Replace(list.First().Domain.ToLower(), "");
                            }
                            else if (!string.IsNullOrWhiteSpace(resultDoamin[1]))
                            {
                                // A remainder that lacks Domain is kept whole but lowercased,
                                // after the host and an added slash.
                                test = resultDoamin[0] + "://" + list.First().FullName + "/" + resultDoamin[1].ToLower().Replace(list.First().Domain.ToLower(), "");
                            }
                            else
                            {
                                // An empty remainder yields only the scheme and the host.
                                test = resultDoamin[0] + "://" + list.First().FullName;
                            }
                            LDAP = test;
                        }
                        else
                        {
                            LDAP = domain.Ldap;
                        }
                    }

                }
                catch
                {
                }
            }
        }

        public AdDomainDto()
        {
        }

        /// <summary>
        /// Sends one ICMP echo with a 3000 ms timeout and returns the round trip in milliseconds.
        /// It returns -1 when the reply is not Success or the send throws, and callers treat -1 as
        /// unreachable.
        /// </summary>
        private static int Pinger(string address)
        {
            Ping ping = new Ping();
            try
            {
                PingReply reply = ping.Send(address, 3000);
                if (reply.Status == IPStatus.Success)
                    return (int)reply.RoundtripTime;
            }
            catch {
            }
            return -1;
        }


    }

}

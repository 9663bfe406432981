/*
 * Helpers that return or build strings: GUIDs, encrypting and decrypting through Encrypt.WithAES
 * and Decrypt.WithAES, a REST API token built from hashes, discovery of DNS SRV records written to
 * a binary file, extracting a host from a URL, and reading a two-line key file. The encrypt,
 * decrypt, token, DNS and URL helpers catch their exceptions and return a sentinel or fallback
 * string instead of throwing, so callers must compare results against those values.
 * ServiceOperations relies on DecryptString to recover service account passwords.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using RALVIDOR.Classes.Products;
using RALVIDOR.Helpers.Cryptography;
using NorreLor.DnsRecords;
using RenviRio;


namespace NorreLor
{
    public class StringOperations
    {
        /// <summary>
        /// Returns a new GUID in hyphenated lowercase form, 36 characters long.
        /// </summary>
        public static string GenerateGUID()    
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Returns the text form of the encrypted result, or "noEncr" when encryption throws.
        /// </summary>
        public static string EncryptString(string toEncr)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            string method = $"{methodBase.DeclaringType}.{methodBase.Name}";

            try
            {
                object secrEncr = null;
                secrEncr = Encrypt.WithAES(toEncr, ProtStrings.GetString(ProtStrings.lsb));

                return secrEncr.ToString();
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, method, "Encrypt failed.");
                return "noEncr";
            }
        }

        /// <summary>
        /// On failure returns the input with "noDecr" appended, so "abc" becomes "abcnoDecr"; the
        /// result is never the empty string.
        /// </summary>
        public static string DecryptString(string toDecr)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            string method = $"{methodBase.DeclaringType}.{methodBase.Name}";

            try
            {
                object secrDecr = null;
                secrDecr = Decrypt.WithAES(toDecr, ProtStrings.GetString(ProtStrings.lsb)); //from encrypted   

                return secrDecr.ToString();
            }
            catch(Exception ex)
            {
                 DebugFlowster.WriteException(ex, method, "Decrypt failed.");
                return toDecr + "noDecr";
            }
        }

        /// <summary>
        /// Hashes the password, then hashes the decrypted stored GUID, joins the two hashes with
        /// the GUID hash first, and hashes the pair. The token changes if either input changes, and
        /// it becomes "noToken" if any step throws.
        /// </summary>
        public static string GenerateRestAPIToken(string apiPass)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            string method = $"{methodBase.DeclaringType}.{methodBase.Name}";

            DebugFlowster.WriteInfo(method, "password hidden");

            try
            {
                string sha256pass = ProtStrings.sha256encrypt(apiPass);
                string sha256guid = ProtStrings.sha256encrypt(Decrypt.WithAES(RestAPIEncryption.getGuid(ProtStrings.GetString(ProtStrings.lsb)), ProtStrings.GetString(ProtStrings.lsb)));
                               
                string secrToken = sha256guid + sha256pass; // 64 + 64 = 128 chars
                secrToken = ProtStrings.sha256encrypt(secrToken); // 128 => 64

                return secrToken;
            }
            catch (Exception ex)
            {
                // Logs under a fixed tag rather than the method variable built above.
                DebugFlowster.WriteException(ex, "RALVIDOR.Packaging.Product.Flowster.GenerateRestAPIToken", "Failed to generate RestAPI token.");

                return "noToken";
            }
        }

        /// <summary>
        /// Looks up SRV records for dnsRecordsPath and writes a dictionary with each record as a
        /// key and an empty collection as its value. Returns "success", "notSerialized" if writing
        /// fails, or "notRetrieved" if the lookup fails. A record returned twice makes Add throw,
        /// which also yields "notRetrieved".
        /// </summary>
        public static string SerializeDNSRecords(string dnsRecordsPath)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            string method = $"{methodBase.DeclaringType}.{methodBase.Name}";

            string[] dnsRecordsArr;
            Dictionary<string, ObservableCollection<ComponentBase>> discoveredEngines = new Dictionary<string, ObservableCollection<ComponentBase>>();
            string result = string.Empty;
            try
            {
                dnsRecordsArr = nDnsQuery.GetSRVRecords(dnsRecordsPath);

                foreach (string rec in dnsRecordsArr)
                {
                    discoveredEngines.Add(rec, new ObservableCollection<ComponentBase>());
                }

                // serialize
                try
                {
                    string commonAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData).ToString();
                    // Path.Combine with one argument returns it unchanged, so the path is the
                    // plain concatenation.
                    string discoveredEnginesSrlzd = Path.Combine(commonAppData + "\\Flowster Solutions\\Flowster Studio\\Administrator\\discoveredEngines");
                    // FileMode.Create replaces any earlier file, so only the latest discovery is
                    // kept.
                    Stream discoveredEnginesSrlzdOut = File.Open(discoveredEnginesSrlzd, FileMode.Create);
                    BinaryFormatter bf = new BinaryFormatter();

                    bf.Serialize(discoveredEnginesSrlzdOut, discoveredEngines);
                    discoveredEnginesSrlzdOut.Close();
                }
                catch (Exception ex)
                {
                    DebugFlowster.WriteException(ex, method, "Failed to serialize DNS records.");
                    return "notSerialized";
                }

                result = "success";
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, method, "Could not retrieve DNS records.");
                result = "notRetrieved";
            }
            return result;
        }

        public static string ParseUrlToHostnameOrIP(string inputUrl)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            string method = $"{methodBase.DeclaringType}.{methodBase.Name}";

            string hostnameOrIP = inputUrl.ToLower().Trim().Replace("http://", string.Empty).Replace("https://", string.Empty);
            // Stays the original, unchanged input if parsing throws.
            string returnedHostname = inputUrl;

            string[] url2parse = hostnameOrIP.Split(':');
            hostnameOrIP = url2parse[0];

            try
            {
                if (IPAddress.TryParse(hostnameOrIP, out _))
                {
                    returnedHostname = hostnameOrIP;
                    DebugFlowster.WriteInfo(method, inputUrl + " is IP based. returning " + returnedHostname);
                }
                else
                {
                    returnedHostname = hostnameOrIP.Split('.')[0];
                    DebugFlowster.WriteInfo(method, inputUrl + " is FQDN based. returning " + returnedHostname);
                }
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, method, $"failed to parse {inputUrl}. returning {returnedHostname}");
            }

            return returnedHostname;
        }

        /// <summary>
        /// Returns the first two lines of the file as the caller's keys and the receiver's public
        /// key. Returns null when the path is blank, the file is missing, it has fewer than two
        /// lines, or reading throws; any lines after the second are ignored.
        /// </summary>
        public static(string myRsaKeys, string receiversPublicKey)? GetRSAKeysFromFile(string path)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            string method = $"{methodBase.DeclaringType}.{methodBase.Name}";
            (string myRsaKeys, string receiversPublicKey)? keyPair = null;


            List<string> keyPairList = new List<string>();

            try
            {
                if (!string.IsNullOrWhiteSpace(path))
                {
                    if (File.Exists(path))
                    {
                        var line = new StreamReader(path);

                        while (!line.EndOfStream)
                        {
                            keyPairList.Add(line.ReadLine());
                        }
                        if (keyPairList.Count > 1)
                        {
                            keyPair = (keyPairList[0], keyPairList[1]);
                            DebugFlowster.WriteInfo(method, keyPair.Value.receiversPublicKey);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the inner exception when there is one, otherwise the exception itself.
                DebugFlowster.WriteException(ex.InnerException ?? ex, method, "failed to get RSAKeys");
            }

            return keyPair;
        }



    }
}

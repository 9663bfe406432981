/*
 * Runs a WQL query against the root\cimv2 namespace of a local or remote machine through
 * System.Management and collects the Name property of each returned object. Both methods build a
 * ManagementScope, with explicit credentials when user and password are non-blank, then run a
 * ManagementObjectSearcher in that scope. They report failures as text in the result rather than
 * throwing, and also log them with the tenant id. EvaluateWMIQueryToList decrypts the password
 * first and returns one name per entry; EvaluateWMIQueryTostring uses the password as given and
 * returns a single string.
 */
using RALVIDOR.Helpers.Cryptography;
using NLog;
using System;
using System.Collections.Generic;
using System.Management;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Services
{
    public class WMIHelper
    {
        private readonly ILogger _logger;
        public WMIHelper()
        {
            _logger = LogManager.GetCurrentClassLogger();
        }
        #region Evaluate WMI Query
        /// <summary>
        /// Returns the Name of each result, or partial results followed by an error text. The
        /// password is AES-decrypted with the key from Globals.GetString(Globals.lsb); if that
        /// throws, the failure is swallowed and the undecrypted input is used as the password.
        /// </summary>
        public List<string> EvaluateWMIQueryToList(string user, string password, string machine, string query, int tenantId)
        {

            List<string> resutlslist = new List<string>();
            var originalpwd = password;
            try
            {
                if (password != "")
                {
                    originalpwd = Decrypt.WithAES(password, Globals.GetString(Globals.lsb));
                }
            }
            catch 
            {

            }
            ConnectionOptions wmiConnectionOptions = new ConnectionOptions();
            ManagementScope wmiManagementScope;
            // Credentials are set only when both user and the resulting password are non-blank;
            // otherwise the scope has no connection options. A blank machine becomes localhost, so
            // srv01 gives \\srv01\root\cimv2 and an empty name gives \\localhost\root\cimv2.
            if (!string.IsNullOrWhiteSpace(user) && !string.IsNullOrWhiteSpace(originalpwd))
            {
                wmiConnectionOptions.Username = user;
                wmiConnectionOptions.Password = originalpwd;
                try
                {
                    wmiManagementScope = new ManagementScope(String.Format("\\\\{0}\\root\\cimv2", String.IsNullOrWhiteSpace(machine) ? "localhost" : machine), wmiConnectionOptions);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "CompatibilityService error: EvaluateWMIQuery2() on tenantId " + tenantId.ToString());
                    resutlslist.Add(String.Format("Error creating wmi connection. Exception - '{0}'", ex.Message));
                    return resutlslist;
                }
            }
            else
            {
                try
                {
                    wmiManagementScope = new ManagementScope(String.Format("\\\\{0}\\root\\cimv2", String.IsNullOrWhiteSpace(machine) ? "localhost" : machine));
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "CompatibilityService error: EvaluateWMIQuery3() on tenantId " + tenantId.ToString());
                    resutlslist.Add(String.Format("Error creating wmi connection. Exception - '{0}'", ex.Message));
                    return resutlslist;
                }
            }
            // The scope is connected when Get runs, so an unreachable machine or a failed login
            // surfaces here, just as an invalid query does, under the check-the-query message.
            try
            {
                using (ManagementObjectSearcher wmiQuerySearch = new ManagementObjectSearcher(query))
                {
                    wmiQuerySearch.Scope = wmiManagementScope;
                    using (ManagementObjectCollection results = wmiQuerySearch.Get())
                    {
                        try
                        {
                            foreach (ManagementObject QueryResult in results)
                            {
                                // Each result needs a non-null Name property. Otherwise the
                                // exception details are appended after the names already gathered
                                // and the loop ends.
                                resutlslist.Add(QueryResult.GetPropertyValue("Name").ToString());
                            }
                        }
                        catch (Exception ex)

                        {
                            _logger.Error(ex, "CompatibilityService error: EvaluateWMIQuery4() on tenantId " + tenantId.ToString());
                            resutlslist.Add("Output foreach exception" + ex.Message + ex.InnerException + ex.Source + ex.StackTrace);
                            return resutlslist;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "CompatibilityService error: EvaluateWMIQuery5() on tenantId " + tenantId.ToString());
                resutlslist.Add(String.Format("Error reading results. Please check the WMI Query. Exception - '{0}'", ex.Message));
            }
            return resutlslist;
        }

        /// <summary>
        /// Follows the same query flow, but the password is used exactly as passed, without
        /// decryption, and the result is one string: a header, then each name followed by a
        /// semicolon and a space. For example, objects A and B give the header, two newlines, then
        /// A; B; . Any error replaces the whole string with the error text.
        /// </summary>
        public string EvaluateWMIQueryTostring(string user, string password, string machine, string query, int tenantId)
        {

            string resutls = string.Empty;
            ConnectionOptions wmiConnectionOptions = new ConnectionOptions();
            ManagementScope wmiManagementScope;
            if (!string.IsNullOrWhiteSpace(user) && !string.IsNullOrWhiteSpace(password))
            {
                wmiConnectionOptions.Username = user;
                wmiConnectionOptions.Password = password;
                try
                {
                    wmiManagementScope = new ManagementScope(String.Format("\\\\{0}\\root\\cimv2", String.IsNullOrWhiteSpace(machine) ? "localhost" : machine), wmiConnectionOptions);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "CompatibilityService error: EvaluateWMIQueryString() on tenantId " + tenantId.ToString());
                    resutls = String.Format("Error creating wmi connection. Exception - '{0}'", ex.Message);
                    return resutls;
                }
            }
            else
            {
                try
                {
                    wmiManagementScope = new ManagementScope(String.Format("\\\\{0}\\root\\cimv2", String.IsNullOrWhiteSpace(machine) ? "localhost" : machine));
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "CompatibilityService error: EvaluateWMIQueryString1() on tenantId " + tenantId.ToString());
                    resutls = String.Format("Error creating wmi connection. Exception - '{0}'", ex.Message);
                    return resutls;
                }
            }
            try
            {
                using (ManagementObjectSearcher wmiQuerySearch = new ManagementObjectSearcher(@query))
                {
                    wmiQuerySearch.Scope = wmiManagementScope;
                    using (ManagementObjectCollection results = wmiQuerySearch.Get())
                    {

                        try
                        {
                            resutls += "WMI Query results:\n\n";
                            foreach (ManagementObject QueryResult in results)
                            {
                                resutls = resutls + QueryResult.GetPropertyValue("Name").ToString() + "; ";
                            }
                        }
                        catch (Exception ex)


                        {
                            _logger.Error(ex, "CompatibilityService error: EvaluateWMIQueryString2() on tenantId " + tenantId.ToString());
                            resutls = "Output foreach exception" + ex.Message + ex.InnerException + ex.Source + ex.StackTrace;
                            return resutls;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "CompatibilityService error: EvaluateWMIQueryString3() on tenantId " + tenantId.ToString());
                resutls = String.Format("Error reading results. Please check the WMI Query. Exception - '{0}'", ex.Message);
            }
            return resutls;
        }
        #endregion

    }
}

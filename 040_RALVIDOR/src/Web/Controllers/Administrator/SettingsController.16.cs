/*
 * Handles admin settings requests: it exports key material, GDPR reports and certificates, toggles
 * agent and workflow logging, and reads or writes the auto-assign schedule setting, mostly by
 * passing the work to injected services. A GDPR export takes two requests. The first builds a
 * report and caches it in session under "GDPR" plus the user key. The second reads that entry back
 * and returns it as an indented JSON download, so it must follow the first in the same session.
 * The auto-assign setting is stored as the string "1" or "0".
 */
using RALVIDOR.Flowster.Web.Services.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using System.Security.Cryptography;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.AspNetCore.Http;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using Newtonsoft.Json;
using RALVIDOR.Flowster.Web.Models;
using System.Text;
using System.Net.Http;

namespace Web.Controllers.Administrator
{
    public partial class SettingsController : Controller
    {
        private static readonly char[] SpecialChars = "%&\\\"@/".ToCharArray();

        [HttpGet]
        public async Task<IActionResult> ExportRSA()
        {
            using (var handler = new System.Net.Http.HttpClientHandler())
            {
                handler.ClientCertificateOptions = System.Net.Http.ClientCertificateOption.Manual;
                using (var client = new HttpClient(handler))
                {
                    // The base address comes from configuration, and any trailing slashes are
                    // trimmed so a base ending in '/' still yields a single slash before "api".
                    string URL = Custom.ConfigurationManager.AppSetting["RestApiOptions:BaseAddress"];

                    HttpResponseMessage response = client.GetAsync($"{URL.TrimEnd('/')}/api/Settings/GetRSAKeys").Result;
                    string value = response.Content.ReadAsStringAsync().Result;

                    // The response body is read as a two-item tuple: Item1 is the receiver's
                    // public key and Item2 the private key. They are written private key first,
                    // one per line. If deserialization yields null, control falls through to the
                    // local keys below.
                    Tuple<string, string> responseObject = JsonConvert.DeserializeObject<Tuple<string, string>>(value);
                    if (responseObject != null)
                    {
                        string privateKey = responseObject.Item2;
                        string receiverPublicKey = responseObject.Item1;

                        return File(Encoding.UTF8.GetBytes($"{privateKey}{Environment.NewLine}{receiverPublicKey}"),
                            "text/plain", "keys.txt");
                    }
                }
            }
            string _myRsaKeys = "RSA_PRIVATE_KEY_PLACEHOLDER";
            string _receiversPublicKey = "<RSAKeyValue><Modulus>vU3Yfu1Z4nFknj9daoDmh+I0CzR+aLnTjUSejQyNJ0IgMb59x4mVe17C6U+bl4Cry7gXAk3LEmmE/BRxjlF8HKlXixoBWak1dpmr89Ye7iaD2UWwl5Dmn07Q9s27NGdywy0BsD1vDcFSgno3LUbVznkw/0hypbnOPxWKlBCao2c=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

            // On the fallback path, both local key strings are AES-encrypted with the key from
            // Globals.GetString(Globals.lsb). They are written in the same order as the remote
            // branch: private key line first, then public key line.
            var encryKey1 = Encrypt.WithAES(_myRsaKeys, Globals.GetString(Globals.lsb));
            var encryKey2 = Encrypt.WithAES(_receiversPublicKey, Globals.GetString(Globals.lsb));

            return File(Encoding.UTF8.GetBytes($"{encryKey1}{Environment.NewLine}{encryKey2}"),
                "text/plain", "keys.txt");
        }

        [HttpGet]
        public async Task<IActionResult> ExportGDPR(int userid)
        {
            GDPRReport report = await _reportingService.CreateGDPRReport(userid);
            // The report is cached before the null check, so a null result is stored too;
            // ExportGDPRFile then finds nothing and returns BadRequest.
            HttpContext.Session.SetObjectAsJson("GDPR" + userid, report);
            if (report != null)
            {
                return Ok();
            }

            return BadRequest();
        }

        public IActionResult ExportGDPRFile(int userid)
        {
            // The key must match the one ExportGDPR stored; for example, userid 5 reads "GDPR5".
            // The download is named after the report title plus ".json".
            GDPRReport report = HttpContext.Session.GetObjectFromJson<GDPRReport>("GDPR" + userid);
            if (report != null)
            {
                string output = JsonConvert.SerializeObject(report, Formatting.Indented);
                byte[] bytes = Encoding.UTF8.GetBytes(output);
                return File(bytes, "application/json", report.Title + ".json");
            }

            return BadRequest();
        }

        [HttpGet]
        public async Task<IActionResult> ExportGDPRSpecific(string domainUsername)
        {
            GDPRReport report = await _reportingService.CreateGDPRReportSpecific(domainUsername);
            // Mirrors ExportGDPR but builds the report from a domain username, and the session key
            // is "GDPR" followed by that username.
            HttpContext.Session.SetObjectAsJson("GDPR" + domainUsername, report);
            if (report != null)
            {
                return Ok();
            }

            return BadRequest();
        }

        [HttpGet]
        public IActionResult ExportGDPRSpecificFile(string domainUsername)
        {
            // Reads the entry cached by ExportGDPRSpecific for the same domain username and
            // returns it the same way as ExportGDPRFile.
            GDPRReport report = HttpContext.Session.GetObjectFromJson<GDPRReport>("GDPR" + domainUsername);
            if (report != null)
            {
                string output = JsonConvert.SerializeObject(report, Formatting.Indented);
                byte[] bytes = Encoding.UTF8.GetBytes(output);
                return File(bytes, "application/json", report.Title + ".json");
            }

            return BadRequest();
        }

        [HttpPost]
        public async Task<bool> ImportCertFile(IFormCollection form)
        {
            IFormFile file = form.Files.FirstOrDefault();
            if (file != null)
            {
                // Path.GetFileName drops any directory part of the client-supplied name, so the
                // upload is copied to a file of that bare name in the process's current directory.
                string fileName = Path.GetFileName(file.FileName);
                using (FileStream localFile = System.IO.File.OpenWrite(fileName))
                using (Stream uploadedFile = file.OpenReadStream())
                { 
                    uploadedFile.CopyTo(localFile);

                    // Closing flushes the copied bytes to disk before ReadAllBytes reads the same
                    // file back by name.
                    localFile.Close();
                    byte[] rawCert = System.IO.File.ReadAllBytes(localFile.Name);
                    // The form must carry a "certificate-password-import" field; it is read before
                    // the try block, so a missing field is not turned into a false result.
                    string pass = form["certificate-password-import"][0];

                    try
                    {
                        // A wrong password or unreadable content throws here, and the catch turns
                        // that into false.
                        X509Certificate2 cert = new X509Certificate2(rawCert, pass, X509KeyStorageFlags.Exportable);
                        List<CertificateStore> certData = await _certService.GetCertificatesList();
                        List<Tuple<X509Certificate2, CertificateStore>> result = new List<Tuple<X509Certificate2, CertificateStore>>();

                        foreach (CertificateStore item in certData)
                        {
                            // Each stored password is AES-decrypted with the same key used in
                            // ExportRSA. If any stored certificate fails to decrypt or load, the
                            // whole import returns false.
                            string certPasswordDecrypted = Decrypt.WithAES(item.CertPassword, Globals.GetString(Globals.lsb));
                            X509Certificate2 x502cert = new X509Certificate2(item.CertContent, certPasswordDecrypted, X509KeyStorageFlags.Exportable);
                            result.Add(new Tuple<X509Certificate2, CertificateStore>(x502cert, item));
                        }

                        // Certificates are compared by thumbprint; a match means the certificate
                        // is already stored, so nothing is saved and false is returned.
                        var selectedCert = result.FirstOrDefault(x => x.Item1.Thumbprint == cert.Thumbprint);
                        if (selectedCert != null)
                        {
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                        return false;
                    }

                    // The certificate is saved under the file name without its extension (for
                    // example, "site.pfx" becomes "site"), together with the password as entered
                    // and the raw bytes.
                    var certId = await _certService.ImportCertificate(new Tuple<string, string, byte[]>(Path.GetFileNameWithoutExtension(fileName), pass, rawCert));
                }
                return true;
            }
            return false;
        }

        [HttpGet]
        public async Task<JsonResult> GetAgentLoggingInfo(string endpoint)
        {
            // The result from the settings service for the given endpoint is returned unchanged as
            // JSON.
            var result = await _settingsService.GetAgentLoggingInfo(endpoint);
            return new JsonResult(result);
        }

        [HttpGet]
        public async Task<bool> SetAgentLoggingInfo(string endpoint, string localpath, bool enable)
        {
            bool report = await _settingsService.SetAgentLoggingInfo(endpoint, localpath, enable);
            return report;
        }

        [HttpPost]
        public async Task<bool> ActivateSelectedWorkflows(List<string> ids)
        {
            //first we take only DisplayName id from the string array(id_parent)
            List<int> displayNameIds = new List<int>();
            foreach (var id in ids)
            {
                // Only ids with the "d_" prefix are display-name nodes and are kept; others are
                // skipped. For example, "d_12" becomes 12. A non-numeric suffix makes int.Parse
                // throw.
                if (id.StartsWith("d_"))
                {
                    displayNameIds.Add(int.Parse((id.Split("d_")[1])));
                }
            }
            var res = await _settingsService.EnableLoggingSelected(displayNameIds);
            return res;
        }

        [HttpPost]
        public async Task<bool> DeactivateSelectedWorkflows(List<string> ids)
        {
            //first we take only DisplayName id from the string array(id_parent)
            List<int> displayNameIds = new List<int>();
            foreach (var id in ids)
            {
                if (id.StartsWith("d_"))
                {
                    // Uses the same "d_" filtering and parsing as ActivateSelectedWorkflows, so
                    // the same ids turn into the same numbers.
                    displayNameIds.Add(int.Parse((id.Split("d_")[1])));
                }
            }
            var res = await _settingsService.DisableLoggingSelected(displayNameIds);
            return res;
        }

        [HttpPost]
        public async Task<bool> EnableAllWorkflowsLogging()
        {
            var res = await _settingsService.EnableAllWorkflowsLogging();
            return res;
        }

        [HttpPost]
        public async Task<bool> DisableAllWorkflowsLogging()
        {
            var res = await _settingsService.DisableAllWorkflowsLogging();
            return res;
        }

        public async Task<bool> AutoAssignScheduling()
        {
            var autoAssignSchedule = await _taskService.GetSetting(SettingEnum.AutoAssignSchedule);
            // Only the exact string "1" counts as enabled; "0", null or any other value returns
            // false.
            if (autoAssignSchedule == "1")
                return true;
            else
                return false;
        }

        public async Task<JsonResult> ApplyAtuAssignSchedule(bool applyAutoSchedule)
        {
            string settingValue;
            if (applyAutoSchedule)
                settingValue = "1";
            else
                settingValue = "0";

            // Writes "1" or "0", the values AutoAssignScheduling compares against, and returns the
            // service's success flag as JSON.
            bool result = await _taskService.SetSetting(Tuple.Create(SettingEnum.AutoAssignSchedule, settingValue));
            return new JsonResult(result);
        }
    }
}

/*
 * Exposes certificate endpoints that either generate a self-signed RSA certificate or accept
 * caller-supplied certificate bytes, and hand the result to the injected certificates service for
 * storage in the database and import into a certificate store. Passwords are encrypted with AES,
 * using a key read from Globals, before they reach the service. Listing, store import and deletion
 * pass straight through to the service, and every endpoint rethrows a failure as a
 * FlowsterException carrying the original message.
 */
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Encrypt = RALVIDOR.Helpers.Cryptography.Encrypt;

namespace RALVIDOR.Flowster.RestApi.Controllers.Assets
{
    [Route("api/[controller]")]
    [Microsoft.AspNetCore.Authorization.Authorize]
    [ApiExplorerSettings(IgnoreApi = true)]
    public class CertificatesController : Controller
    {
        /// <summary>
        /// Injected service that owns persistence and store operations; every endpoint delegates to
        /// it.
        /// </summary>
        private ICertificatesService _certificatesService;

        /// <summary>
        /// Constructor.
        /// </summary>
        public CertificatesController(ICertificatesService certificatesService)
        {
            _certificatesService = certificatesService;
        }

        /// <summary>
        /// Body is a JSON tuple of certificate name, PFX password and validity in days.
        /// </summary>
        [HttpPost("SaveCertificate")]
        public async Task<IActionResult> SaveCertificate([FromBody]Tuple<string, string, int> namePassDays)
        {
            // An unbindable body yields a bare 400 without touching the service.
            if (!ModelState.IsValid)
            {
                return new BadRequestResult();
            }

            try
            {
                string certName = namePassDays.Item1;
                string certPass = namePassDays.Item2;
                int daysValid = namePassDays.Item3;

                // Key is the certificate thumbprint, Value is the password-protected PFX bytes.
                KeyValuePair<string, byte[]> cert = BuildSelfSignedServerCertificate(certName, certPass, daysValid);
                // The plain password protects the PFX export, while only its AES-encrypted form is
                // passed for storage.
                int result = await _certificatesService.SaveCertToDb(certName, Encrypt.WithAES(certPass, Globals.GetString(Globals.lsb)), cert.Value);

                // Import runs after the save and receives only the thumbprint; the response
                // carries the integer from SaveCertToDb, not this result.
                bool resImport = await _certificatesService.ImportCertificateToStore(cert.Key);

                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                // Wrapping keeps the message but surfaces the failure as a FlowsterException
                // instead of a result object.
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost("ImportCertificate")]
        public async Task<IActionResult> ImportCertificate([FromBody]Tuple<string, string, byte[]> namePassData)
        {
            if (!ModelState.IsValid)
            {
                return new BadRequestResult();
            }

            try
            {
                string certName = namePassData.Item1;
                string certPass = namePassData.Item2;
                byte[] certData = namePassData.Item3;

                // Encrypted the same way as in SaveCertificate, so stored passwords share one form
                // whichever endpoint wrote them.
                string certPass_EncryptedUsingAES = Encrypt.WithAES(certPass, Globals.GetString(Globals.lsb));

                // Unlike SaveCertificate, the supplied bytes are stored as given and nothing is
                // imported into a store.
                int result = await _certificatesService.SaveCertToDb(certName, certPass_EncryptedUsingAES, certData);

                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost("GetCertificatesList")]
        public async Task<List<CertificateStore>> GetCertificatesList()
        {
            try
            {
                List<CertificateStore> dbCerts = await _certificatesService.GetCertificatesFromDb();

                return dbCerts;
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Creates a 2048-bit RSA self-signed certificate for CN=CertificateName, valid for the
        /// IPv4 and IPv6 loopback addresses, localhost and this machine's name, and returns its
        /// thumbprint with a PFX export protected by Password. Validity starts one day before now
        /// in UTC and ends DaysValid days after now: with DaysValid 30 the span is 31 days, while a
        /// DaysValid below -1 puts the end before the start, which CreateSelfSigned rejects with an
        /// exception.
        /// </summary>
        public static KeyValuePair<string, byte[]> BuildSelfSignedServerCertificate(string CertificateName, string Password, int DaysValid)
        {
            SubjectAlternativeNameBuilder sanBuilder = new SubjectAlternativeNameBuilder();
            sanBuilder.AddIpAddress(IPAddress.Loopback);
            sanBuilder.AddIpAddress(IPAddress.IPv6Loopback);
            sanBuilder.AddDnsName("localhost");
            sanBuilder.AddDnsName(Environment.MachineName);

            X500DistinguishedName distinguishedName = new X500DistinguishedName($"CN={CertificateName}");

            using (RSA rsa = RSA.Create(2048))
            {
                var request = new CertificateRequest(distinguishedName, rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);

                // Key usage permits data and key encipherment and digital signatures; the false
                // argument marks the extension non-critical.
                request.CertificateExtensions.Add(
                    new X509KeyUsageExtension(X509KeyUsageFlags.DataEncipherment | X509KeyUsageFlags.KeyEncipherment | X509KeyUsageFlags.DigitalSignature, false));

                // Adds a single enhanced key usage OID, also non-critical.
                request.CertificateExtensions.Add(
                   new X509EnhancedKeyUsageExtension(
                       new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));

                request.CertificateExtensions.Add(sanBuilder.Build());

                // Starting a day in the past keeps the certificate valid immediately even for
                // clocks running slightly behind.
                var certificate = request.CreateSelfSigned(new DateTimeOffset(DateTime.UtcNow.AddDays(-1)), new DateTimeOffset(DateTime.UtcNow.AddDays(DaysValid)));

                certificate.FriendlyName = CertificateName;
                // The returned thumbprint is the value the import and delete endpoints below take
                // to identify the certificate.
                return new KeyValuePair<string, byte[]>(certificate.Thumbprint, certificate.Export(X509ContentType.Pfx, Password));
            }
        }

        /// <summary>
        /// The thumbprint arrives as a raw JSON string body; the service's boolean is returned
        /// unchanged.
        /// </summary>
        [HttpPost("ImportCertificateToStore")]
        public async Task<bool> ImportCertificateToStore([FromBody]string thumbprint)
        {
            try
            {
                var res = await _certificatesService.ImportCertificateToStore(thumbprint);
                return res;
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Deletion is keyed by thumbprint, the same value BuildSelfSignedServerCertificate
        /// returns.
        /// </summary>
        [HttpPost("DeleteCertificate")]
        public async Task<bool> DeleteCertificate([FromBody]string thumbprint)
        {
            try
            {
                var res = await _certificatesService.DeleteCertificate(thumbprint);
                return res;
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
    }
}

using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Helpers.Cryptography;

namespace ScheduledWorkflows.PlatformSafety
{
    /// <summary>
    /// Signs the scheduler's calls to the REST API the way its Receiver reads them: the message (the
    /// platform GUID) is encrypted with the platform's public key and signed (SHA-256) with its
    /// private key, the pair kept AES-encrypted in the master AppSetting rows KeyPb/KeyPv. The master
    /// database is the one appsettings.json names.
    /// </summary>
    public class Sender
    {
        public DigitalSignatureResult BuildSignedMessage(string message)
        {
            var connectionString = Custom.ConfigurationManager.AppSetting.GetConnectionString("FlowsterMasterConnectionString");
            var pass = connectionString.Split(';')
                .Where(x => x.ToLower().Contains("password="))
                .Select(x => x.Substring(x.IndexOf('=') + 1).Trim())
                .FirstOrDefault();
            if (!string.IsNullOrEmpty(pass))
                connectionString = connectionString.Replace(pass, Decrypt.WithAES(pass, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)));

            string keyPb, keyPv;
            var options = new DbContextOptionsBuilder<FlowsterMasterContext>().UseNpgsql(connectionString).Options;
            using (var master = new FlowsterMasterContext(options))
            {
                keyPb = master.AppSetting.Where(x => x.Name == "KeyPb").Select(x => x.Value).FirstOrDefault();
                keyPv = master.AppSetting.Where(x => x.Name == "KeyPv").Select(x => x.Value).FirstOrDefault();
            }
            if (keyPb == null || keyPv == null)
                throw new InvalidOperationException("The platform's RSA keys (KeyPb/KeyPv) are not set.");

            using (var publicKey = new RSACryptoServiceProvider())
            using (var privateKey = new RSACryptoServiceProvider())
            {
                publicKey.FromXmlString(Decrypt.WithAES(keyPb, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)));
                privateKey.FromXmlString(Decrypt.WithAES(keyPv, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)));
                byte[] data = Encoding.UTF8.GetBytes(message ?? string.Empty);
                return new DigitalSignatureResult
                {
                    CipherText = Convert.ToBase64String(publicKey.Encrypt(data, false)),
                    SignatureText = Convert.ToBase64String(privateKey.SignData(data, CryptoConfig.MapNameToOID("SHA256")))
                };
            }
        }
    }
}

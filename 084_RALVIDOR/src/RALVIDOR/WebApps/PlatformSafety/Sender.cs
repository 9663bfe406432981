using System;
using System.Security.Cryptography;
using System.Text;

namespace RALVIDOR.WebApps.PlatformSafety
{
    /// <summary>
    /// Signs the calls to the REST API as its Receiver reads them: the message (the platform GUID)
    /// is encrypted with the platform's public key (RSA, PKCS#1) and the message is signed with
    /// the private key (RSA, SHA-256). RsaKeys holds the platform key pair as RSA XML (the pair the
    /// REST API keeps as KeyPb/KeyPv); without it the headers go out empty and the REST API refuses
    /// the signed path.
    /// </summary>
    public class Sender
    {
        public static string RsaKeys = Custom.ConfigurationManager.AppSetting["WebAppsConfig:RSAKeys"];

        public DigitalSignatureResult BuildSignedMessage(string message)
        {
            if (string.IsNullOrWhiteSpace(RsaKeys))
                return new DigitalSignatureResult { CipherText = string.Empty, SignatureText = string.Empty };

            byte[] data = Encoding.UTF8.GetBytes(message ?? string.Empty);
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(RsaKeys);
                return new DigitalSignatureResult
                {
                    CipherText = Convert.ToBase64String(rsa.Encrypt(data, false)),
                    SignatureText = Convert.ToBase64String(rsa.SignData(data, CryptoConfig.MapNameToOID("SHA256")))
                };
            }
        }
    }

    /// <summary>
    /// Pairs an encrypted payload with its signature, both held as text (the CipherText and
    /// SignatureText headers).
    /// </summary>
    public class DigitalSignatureResult
    {
        public string CipherText { get; set; }

        public string SignatureText { get; set; }
    }
}

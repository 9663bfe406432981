using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace RALVIDOR.Flowster.Designer.PlatformSafety
{
    /// <summary>
    /// Signs the Designer's calls to the REST API as its Receiver reads them: the message (the
    /// platform GUID) is encrypted with the platform's public key (RSA, PKCS#1) and signed with the
    /// private key (RSA, SHA-256). The key pair (RSA XML, the pair the REST API keeps as KeyPb/KeyPv)
    /// comes from the appSetting RSAKeys of Designer.exe.config; without it the headers go out empty
    /// and the REST API refuses its signed path.
    /// </summary>
    public class Sender
    {
        public static string RsaKeys = ConfigurationManager.AppSettings["RSAKeys"];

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
}

using System;
using System.Security.Cryptography;
using System.Text;

namespace NorreLor.RestApi
{
    /// <summary>
    /// Signs the installer's calls to the REST API as its Receiver reads them: the message (the
    /// platform GUID) is encrypted with the public key (RSA, PKCS#1) and the message is signed with
    /// the private key (RSA, SHA-256). Both keys are RSA XML texts of the platform key pair (the
    /// pair the REST API keeps as KeyPv/KeyPb), loaded from the RSA keys file the installer is
    /// given: its first line the private key, its second the public key.
    /// </summary>
    public class Sender
    {
        public static string _myRsaKeys;
        public static string _receiversPublicKey;

        public DigitalSignatureResult BuildSignedMessage(string message)
        {
            if (string.IsNullOrWhiteSpace(_myRsaKeys) || string.IsNullOrWhiteSpace(_receiversPublicKey))
                throw new InvalidOperationException("No RSA keys are loaded.");

            byte[] data = Encoding.UTF8.GetBytes(message ?? string.Empty);
            using (RSACryptoServiceProvider receiver = new RSACryptoServiceProvider())
            using (RSACryptoServiceProvider me = new RSACryptoServiceProvider())
            {
                receiver.FromXmlString(_receiversPublicKey);
                me.FromXmlString(_myRsaKeys);

                return new DigitalSignatureResult
                {
                    CipherText = Convert.ToBase64String(receiver.Encrypt(data, false)),
                    SignatureText = Convert.ToBase64String(me.SignData(data, CryptoConfig.MapNameToOID("SHA256")))
                };
            }
        }
    }

    /// <summary>
    /// Pairs an encrypted payload with its signature, both held as text.
    /// </summary>
    public class DigitalSignatureResult
    {
        public string CipherText { get; set; }

        public string SignatureText { get; set; }
    }
}

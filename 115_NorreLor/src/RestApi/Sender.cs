using Newtonsoft.Json;
using System;
using System.Security.Cryptography;
using System.Text;

namespace NorreLor.RestApi
{
    /// <summary>
    /// Signs the installer's calls to the REST API: the message (the platform GUID) is encrypted
    /// with the REST API's public key (RSA, OAEP) and the cipher text is signed with the
    /// installer's own private key (RSA, SHA-256). Both keys are RSAParametersJson texts, loaded
    /// from the RSA keys file the installer is given.
    /// </summary>
    public class Sender
    {
        public static string _myRsaKeys;
        public static string _receiversPublicKey;

        public DigitalSignatureResult BuildSignedMessage(string message)
        {
            using (RSACryptoServiceProvider receiver = new RSACryptoServiceProvider())
            using (RSACryptoServiceProvider me = new RSACryptoServiceProvider())
            {
                receiver.ImportParameters(RSAParametersJson.ToParameters(_receiversPublicKey));
                me.ImportParameters(RSAParametersJson.ToParameters(_myRsaKeys));

                byte[] cipher = receiver.Encrypt(Encoding.UTF8.GetBytes(message ?? string.Empty), true);
                byte[] signature = me.SignData(cipher, "SHA256");

                return new DigitalSignatureResult
                {
                    CipherText = Convert.ToBase64String(cipher),
                    SignatureText = Convert.ToBase64String(signature)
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

    /// <summary>
    /// Base64 copies of RSAParameters fields; every field after Exponent belongs to the private key.
    /// </summary>
    public class RSAParametersJson
    {
        public string Modulus { get; set; }
        public string Exponent { get; set; }
        public string P { get; set; }
        public string Q { get; set; }
        public string DP { get; set; }
        public string DQ { get; set; }
        public string InverseQ { get; set; }
        public string D { get; set; }

        internal static RSAParameters ToParameters(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
                throw new InvalidOperationException("No RSA keys are loaded.");

            RSAParametersJson p = JsonConvert.DeserializeObject<RSAParametersJson>(json);
            return new RSAParameters
            {
                Modulus = Bytes(p.Modulus), Exponent = Bytes(p.Exponent), P = Bytes(p.P), Q = Bytes(p.Q),
                DP = Bytes(p.DP), DQ = Bytes(p.DQ), InverseQ = Bytes(p.InverseQ), D = Bytes(p.D)
            };
        }

        private static byte[] Bytes(string value) => string.IsNullOrEmpty(value) ? null : Convert.FromBase64String(value);
    }
}

using System;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace RALVIDOR.Helpers.Cryptography
{
    /// <summary>
    /// Turns the Base64 results of Encrypt back into plain text with the same key. Text that was not
    /// encrypted with that key throws (FormatException or CryptographicException).
    /// </summary>
    public static class Decrypt
    {
        public static string TripleDES(string text, SecureString key)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            using (var tdes = Keys.CreateTripleDES(key))
            {
                byte[] cipher = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(tdes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        public static string WithAES(string text, SecureString key)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            return AES.Decrypt(text, Keys.GetBytes(key));
        }

        public static string RijndaelSymetricKeyDecrypt(string text, SecureString key)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            using (var rijndael = Keys.CreateRijndael(key))
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, rijndael.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    byte[] cipher = Convert.FromBase64String(text);
                    cs.Write(cipher, 0, cipher.Length);
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
    }
}

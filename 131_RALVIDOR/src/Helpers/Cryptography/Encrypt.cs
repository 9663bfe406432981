using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace RALVIDOR.Helpers.Cryptography
{
    /// <summary>
    /// Encrypts credentials and other values kept in settings, activity properties and the database.
    /// The key is a SecureString (Globals.GetString(Globals.lsb)); each result is Base64 text that
    /// the method of the same name in Decrypt turns back into the plain text.
    /// </summary>
    public static class Encrypt
    {
        /// <summary>TripleDES (ECB, PKCS7) with the MD5 hash of the key as the 128-bit key.</summary>
        public static string TripleDES(string text, SecureString key)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            using (var tdes = Keys.CreateTripleDES(key))
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(tdes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        /// <summary>AES-256 with a salt, as RALVIDOR.Helpers.AES does it.</summary>
        public static string WithAES(string text, SecureString key)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            return AES.Encrypt(text, Keys.GetBytes(key));
        }

        /// <summary>Rijndael (CBC) with key and IV derived from the key; a random IV is not used, so
        /// the same text gives the same result.</summary>
        public static string RijndaelSymetricKeyEncrypt(string text, SecureString key)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            using (var rijndael = Keys.CreateRijndael(key))
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, rijndael.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] plain = Encoding.UTF8.GetBytes(text);
                    cs.Write(plain, 0, plain.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }

    /// <summary>Key handling shared by Encrypt and Decrypt.</summary>
    internal static class Keys
    {
        internal static byte[] GetBytes(SecureString key)
        {
            IntPtr ptr = IntPtr.Zero;
            try
            {
                ptr = Marshal.SecureStringToGlobalAllocUnicode(key);
                return Encoding.Unicode.GetBytes(Marshal.PtrToStringUni(ptr, key.Length));
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(ptr);
            }
        }

        internal static TripleDESCryptoServiceProvider CreateTripleDES(SecureString key)
        {
            using (var md5 = new MD5CryptoServiceProvider())
            {
                return new TripleDESCryptoServiceProvider
                {
                    Key = md5.ComputeHash(GetBytes(key)),
                    Mode = CipherMode.ECB,
                    Padding = PaddingMode.PKCS7
                };
            }
        }

        internal static RijndaelManaged CreateRijndael(SecureString key)
        {
            byte[] keyBytes = GetBytes(key);
            var derived = new Rfc2898DeriveBytes(keyBytes, SHA256.Create().ComputeHash(keyBytes), 1000);
            return new RijndaelManaged
            {
                KeySize = 256,
                BlockSize = 128,
                Key = derived.GetBytes(32),
                IV = derived.GetBytes(16),
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7
            };
        }
    }
}

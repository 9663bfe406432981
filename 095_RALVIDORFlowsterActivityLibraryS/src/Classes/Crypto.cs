using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.StringOperations.Classes
{
    /// <summary>
    /// Password-based decryption of strings: Base64 of a 16-byte salt followed by the AES-256-CBC
    /// cipher text, with key and IV derived from the password and salt (PBKDF2, 10000 rounds).
    /// A wrong password or text in another form throws.
    /// </summary>
    public static class Crypto
    {
        private const int SaltSize = 16;
        private const int Iterations = 10000;

        public static string Decrypt(string cipherText, string password)
        {
            if (cipherText == null)
            {
                throw new ArgumentNullException("cipherText");
            }
            if (string.IsNullOrEmpty(password))
            {
                throw new ArgumentException("A password is needed to decrypt.", "password");
            }

            byte[] data = Convert.FromBase64String(cipherText);
            if (data.Length <= SaltSize)
            {
                throw new CryptographicException("The text is too short to be an encrypted string.");
            }

            byte[] salt = new byte[SaltSize];
            Buffer.BlockCopy(data, 0, salt, 0, SaltSize);

            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(password, salt, Iterations))
            using (Aes aes = Aes.Create())
            {
                aes.Key = derive.GetBytes(32);
                aes.IV = derive.GetBytes(16);
                using (MemoryStream output = new MemoryStream())
                {
                    using (CryptoStream stream = new CryptoStream(output, aes.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        stream.Write(data, SaltSize, data.Length - SaltSize);
                    }
                    return Encoding.UTF8.GetString(output.ToArray());
                }
            }
        }
    }
}

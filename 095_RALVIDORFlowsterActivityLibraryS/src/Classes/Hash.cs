using System;
using System.Security.Cryptography;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.StringOperations.Classes
{
    /// <summary>
    /// The SHA-256 of a string's UTF-8 bytes as 64 upper-case hex digits, the same hash the
    /// installer helpers (NorreLor.Hash) give.
    /// </summary>
    public static class Hash
    {
        public static string GenerateHash(string value)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                byte[] hash = sha256.ComputeHash(Encoding.UTF8.GetBytes(value));
                StringBuilder result = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    result.Append(b.ToString("X2"));
                }
                return result.ToString();
            }
        }
    }
}

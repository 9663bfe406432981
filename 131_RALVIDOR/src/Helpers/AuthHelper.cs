using System.Security.Cryptography;
using System.Text;

namespace RALVIDOR.Helpers
{
    public static class AuthHelper
    {
        /// <summary>
        /// SHA-256 of the text's UTF-8 bytes as 64 upper-case hex digits (how secrets are shown
        /// and compared instead of their plain value).
        /// </summary>
        public static string GenerateSHA256String(string inputString)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                byte[] hash = sha256.ComputeHash(Encoding.UTF8.GetBytes(inputString));
                StringBuilder result = new StringBuilder();
                foreach (byte b in hash)
                    result.Append(b.ToString("X2"));
                return result.ToString();
            }
        }
    }
}

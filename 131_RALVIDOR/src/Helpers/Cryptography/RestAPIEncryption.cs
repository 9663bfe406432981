using System.Security;

namespace RALVIDOR.Helpers.Cryptography
{
    /// <summary>
    /// Holder of the hidden platform secret that REST API client tokens are built from (the
    /// SHA-256 of the secret, then the SHA-256 of that hash and the upper-cased password). It hands
    /// the secret out encrypted with the key it is given, and callers decrypt it with the same key.
    /// The secret isn't in the first commit: like the key holders (Globals), it holds a placeholder.
    /// </summary>
    public static class RestAPIEncryption
    {
        private const string guid = "GUID_PLACEHOLDER";

        public static string getGuid(SecureString key)
        {
            return Encrypt.WithAES(guid, key);
        }
    }
}

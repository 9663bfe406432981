using System;
using System.IO;
using System.Security;

namespace RALVIDOR.Helpers.Cryptography
{
    /// <summary>
    /// The default PGP key that PGP Decrypt File uses when no private key file and no password are
    /// given: the private key (armored) and its passphrase, each kept TripleDES-encrypted under the
    /// library key in a file of ProgramData\Flowster Solutions\Flowster Studio\PGP. The texts are
    /// handed back encrypted; the caller decrypts them with the same key.
    /// </summary>
    public static class PGPencryption
    {
        public static string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "PGP");

        public static string getPrivateKey(SecureString key)
        {
            return Read("PrivateKey.asc");
        }

        public static string getPassphrase(SecureString key)
        {
            return Read("Passphrase");
        }

        private static string Read(string name)
        {
            string path = Path.Combine(Folder, name);
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("No default PGP key is set (" + path + " is missing).", path);
            }
            return File.ReadAllText(path).Trim();
        }
    }
}

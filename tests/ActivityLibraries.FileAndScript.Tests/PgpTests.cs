using System;
using System.IO;
using System.Security;
using System.Text;
using Org.BouncyCastle.Bcpg;
using Org.BouncyCastle.Bcpg.OpenPgp;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities;
using Xunit;
using Encrypt = RALVIDOR.Helpers.Cryptography.Encrypt;

namespace ActivityLibraries.FileAndScript.Tests
{
    /// <summary>051, PGP Decrypt File, with a key pair and message the test makes.</summary>
    public class PgpTests : IDisposable
    {
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pgp-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void PGPDecryptFile_writes_the_clear_text_beside_the_file()
        {
            string encrypted = Path.Combine(dir, "report.pgp");
            string key = Path.Combine(dir, "secret.asc");
            EncryptWithNewKey("secret text", "passphrase", encrypted, key);

            var run = Workflow.Run(new PGPDecryptFile { FilePath = encrypted, privateKeyFilePath = key, DecryptedFileName = "clear", Password = Encrypt.TripleDES("passphrase", LibraryKey()) });

            Assert.Equal(true, run["OutputStatus"]);
            Assert.Equal("secret text", File.ReadAllText(Path.Combine(dir, "clear.pgp")));
        }

        [Fact]
        public void PGPDecryptFile_reports_a_wrong_passphrase_and_stops_without_a_default_key()
        {
            string encrypted = Path.Combine(dir, "report.pgp");
            string key = Path.Combine(dir, "secret.asc");
            EncryptWithNewKey("secret text", "passphrase", encrypted, key);

            var run = Workflow.Run(new PGPDecryptFile { FilePath = encrypted, privateKeyFilePath = key, DecryptedFileName = "clear", Password = Encrypt.TripleDES("wrong", LibraryKey()), TrackOutputs = "Yes" });

            Assert.Equal(false, run["OutputStatus"]);
            Assert.Contains("Checksum mismatch", run.AllTracked);
            Assert.False(File.Exists(Path.Combine(dir, "clear.pgp")));

            var error = Assert.Throws<Exception>(() => Workflow.Run(new PGPDecryptFile { FilePath = encrypted, DecryptedFileName = "clear" }));
            Assert.Contains("No default PGP key is set", error.Message);
        }

        /// <summary>The key passwords are encrypted under (RALVIDOR.Globals, as the password editor does).</summary>
        private static SecureString LibraryKey()
        {
            SecureString key = new SecureString();
            foreach (char c in "LSB_KEY_PLACEHOLDER")
            {
                key.AppendChar(c);
            }
            return key;
        }

        private static void EncryptWithNewKey(string text, string passphrase, string encryptedPath, string secretKeyPath)
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new RsaKeyGenerationParameters(BigInteger.ValueOf(0x10001), new SecureRandom(), 1024, 12));
            var pair = generator.GenerateKeyPair();
            var secret = new PgpSecretKey(PgpSignature.DefaultCertification, PublicKeyAlgorithmTag.RsaGeneral, pair.Public, pair.Private,
                DateTime.UtcNow, "test", SymmetricKeyAlgorithmTag.Aes256, passphrase.ToCharArray(), null, null, new SecureRandom());
            using (var file = File.Create(secretKeyPath))
            using (var output = new ArmoredOutputStream(file))
            {
                secret.Encode(output);
            }

            byte[] clear = Encoding.UTF8.GetBytes(text);
            var literal = new MemoryStream();
            using (var stream = new PgpLiteralDataGenerator().Open(literal, PgpLiteralData.Binary, "report.txt", clear.Length, DateTime.UtcNow))
            {
                stream.Write(clear, 0, clear.Length);
            }
            byte[] packet = literal.ToArray();
            var encryption = new PgpEncryptedDataGenerator(SymmetricKeyAlgorithmTag.Aes256, true, new SecureRandom());
            encryption.AddMethod(secret.PublicKey);
            using (var file = File.Create(encryptedPath))
            using (var stream = encryption.Open(file, packet.Length))
            {
                stream.Write(packet, 0, packet.Length);
            }
        }
    }
}

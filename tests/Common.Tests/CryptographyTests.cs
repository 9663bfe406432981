using System;
using RALVIDOR;
using RALVIDOR.Helpers.Cryptography;
using Xunit;

namespace Common.Tests
{
    // The encryption helpers as the editors and activities call them: a credential encrypted with
    // Globals.GetString(Globals.lsb) when it is stored, decrypted with the same key when it is used.
    public class CryptographyTests
    {
        [Fact]
        public void TripleDES_RoundTrip()
        {
            string stored = Encrypt.TripleDES("p@ss wörd", Globals.GetString(Globals.lsb));
            Assert.NotEqual("p@ss wörd", stored);
            Assert.Equal("p@ss wörd", Decrypt.TripleDES(stored, Globals.GetString(Globals.lsb)));
        }

        [Fact]
        public void WithAES_RoundTrip()
        {
            string stored = Encrypt.WithAES("Server=db;Password=secret", Globals.GetString(Globals.lsb));
            Assert.NotEqual("Server=db;Password=secret", stored);
            Assert.Equal("Server=db;Password=secret", Decrypt.WithAES(stored, Globals.GetString(Globals.lsb)));
        }

        [Fact]
        public void Rijndael_RoundTrip()
        {
            string stored = Encrypt.RijndaelSymetricKeyEncrypt("token-123", Globals.GetString(Globals.lsb));
            Assert.Equal(stored, Encrypt.RijndaelSymetricKeyEncrypt("token-123", Globals.GetString(Globals.lsb)));
            Assert.Equal("token-123", Decrypt.RijndaelSymetricKeyDecrypt(stored, Globals.GetString(Globals.lsb)));
        }

        [Fact]
        public void OtherKey_DoesNotGiveThePlainText()
        {
            string stored = Encrypt.TripleDES("secret", Globals.GetString(Globals.lsb));
            string result;
            try { result = Decrypt.TripleDES(stored, Globals.GetString(Globals.msb)); }
            catch (System.Security.Cryptography.CryptographicException) { result = null; }
            Assert.NotEqual("secret", result);
        }
    }
}

using NorreLor;
using Xunit;

namespace Installer.Tests
{
    // The string operations the installer uses for its RSA keys file, the REST API address and the
    // REST API client token.
    public class StringOperationsTests
    {
        [Fact]
        public void Encrypted_text_decrypts_back_and_foreign_text_is_marked()
        {
            string secret = StringOperations.EncryptString("{\"Modulus\":\"AQAB\"}");

            Assert.NotEqual("{\"Modulus\":\"AQAB\"}", secret);
            Assert.Equal("{\"Modulus\":\"AQAB\"}", StringOperations.DecryptString(secret));
            Assert.Equal("not encrypted" + "noDecr", StringOperations.DecryptString("not encrypted"));
        }

        [Fact]
        public void Rest_api_token_is_a_sha256_hex_that_follows_the_password()
        {
            string token = StringOperations.GenerateRestAPIToken("Passw0rd");

            Assert.Matches("^[0-9A-F]{64}$", token);
            Assert.Equal(token, StringOperations.GenerateRestAPIToken("Passw0rd"));
            Assert.NotEqual(token, StringOperations.GenerateRestAPIToken("Other"));
        }

        [Fact]
        public void Url_gives_the_short_host_name_or_the_ip()
        {
            Assert.Equal("srv01", StringOperations.ParseUrlToHostnameOrIP("https://SRV01.corp.example:5500/"));
            Assert.Equal("10.1.2.3", StringOperations.ParseUrlToHostnameOrIP("http://10.1.2.3:5500"));
        }
    }
}

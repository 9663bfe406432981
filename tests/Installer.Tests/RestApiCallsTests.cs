using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NorreLor;
using NorreLor.RestApi;
using Xunit;

namespace Installer.Tests
{
    // The installer's calls to the REST API (/api/Installer/*), answered by an HttpListener on
    // 127.0.0.1 that reads the signature headers as the REST API's Receiver does.
    public class RestApiCallsTests
    {
        [Fact]
        public void Tenant_id_is_read_with_a_signed_post_and_the_keys_file()
        {
            using (RSACryptoServiceProvider platform = new RSACryptoServiceProvider(2048))
            {
                // the keys file as the installer is given it: the platform's private key, then its public key (RSA XML), each encrypted
                string keysFile = Path.GetTempFileName();
                File.WriteAllLines(keysFile, new[]
                {
                    StringOperations.EncryptString(platform.ToXmlString(true)),
                    StringOperations.EncryptString(platform.ToXmlString(false))
                });

                string received = null;
                int port = FreePort();
                Task<int> call;
                using (HttpListener listener = new HttpListener())
                {
                    listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                    listener.Start();
                    call = RestApiCalls.GetTenantIdForTenantName("http://127.0.0.1:" + port + "/", "Tenant A", keysFile);

                    HttpListenerContext context = listener.GetContext();
                    byte[] cipher = Convert.FromBase64String(context.Request.Headers["CipherText"]);
                    byte[] signature = Convert.FromBase64String(context.Request.Headers["SignatureText"]);
                    byte[] message = platform.Decrypt(cipher, false);
                    Assert.True(platform.VerifyData(message, "SHA256", signature));
                    Assert.Equal(Communication.restApiGuid, Encoding.UTF8.GetString(message));
                    Assert.Equal("POST /api/Installer/GetTenantIdForTenantName", context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath);
                    received = new StreamReader(context.Request.InputStream).ReadToEnd();
                    Reply(context, 200, "7");
                    Assert.Equal(7, call.Result);
                }
                Assert.Equal("Tenant A", JsonConvert.DeserializeObject<string>(received));
            }
        }

        [Fact]
        public void Without_keys_no_call_is_made()
        {
            Sender._myRsaKeys = null;
            Sender._receiversPublicKey = null;
            int port = FreePort();
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                Task<int> call = RestApiCalls.GetTenantIdForTenantName("http://127.0.0.1:" + port + "/", "Tenant A", "0");
                Assert.Throws<AggregateException>(() => call.Result);
                Assert.False(listener.GetContextAsync().Wait(500));
            }
        }

        static void Reply(HttpListenerContext context, int status, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }
}

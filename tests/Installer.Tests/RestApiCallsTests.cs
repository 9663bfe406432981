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
    // 127.0.0.1 that checks the signature headers as the REST API's receiver would.
    public class RestApiCallsTests
    {
        [Fact]
        public void Tenant_id_is_read_with_a_signed_post_and_the_keys_file()
        {
            using (RSACryptoServiceProvider installer = new RSACryptoServiceProvider(2048))
            using (RSACryptoServiceProvider restApi = new RSACryptoServiceProvider(2048))
            {
                // the keys file as the installer is given it: its own key pair, then the REST API's public key, each encrypted
                string keysFile = Path.GetTempFileName();
                File.WriteAllLines(keysFile, new[]
                {
                    StringOperations.EncryptString(KeyJson(installer.ExportParameters(true))),
                    StringOperations.EncryptString(KeyJson(restApi.ExportParameters(false)))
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
                    Assert.True(installer.VerifyData(cipher, "SHA256", signature));
                    Assert.Equal(Communication.restApiGuid, Encoding.UTF8.GetString(restApi.Decrypt(cipher, true)));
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

        static string KeyJson(RSAParameters p)
        {
            Func<byte[], string> b64 = b => b == null ? null : Convert.ToBase64String(b);
            return JsonConvert.SerializeObject(new RSAParametersJson
            {
                Modulus = b64(p.Modulus), Exponent = b64(p.Exponent), P = b64(p.P), Q = b64(p.Q),
                DP = b64(p.DP), DQ = b64(p.DQ), InverseQ = b64(p.InverseQ), D = b64(p.D)
            });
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

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using RALVIDOR.Flowster.ActivityLibrary.IPA.Activities;
using RALVIDOR.Flowster.ActivityLibrary.IPA.Classes;
using Xunit;
using Encrypt = RALVIDOR.Helpers.Cryptography.Encrypt;
using Globals = RALVIDOR.Globals;

namespace ActivityLibraries.System.Tests
{
    /// <summary>
    /// 104, an IPA server's JSON-RPC reached through curl (Debian's): a listener on 127.0.0.1 answers
    /// as the server does and keeps the requests it got.
    /// </summary>
    public class IPATests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly List<string> requests = new List<string>();
        private readonly string host;

        public IPATests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            host = "http://127.0.0.1:" + port + "/ipa";
            listener.Prefixes.Add(host + "/");
            listener.Start();
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); } catch { return; }
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    lock (requests) requests.Add(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " + body);
                    bool login = context.Request.Url.AbsolutePath.EndsWith("/login_password");
                    if (login)
                        context.Response.Headers.Add("Set-Cookie", "ipa_session=abc; Path=/ipa");
                    byte[] reply = global::System.Text.Encoding.UTF8.GetBytes(login ? "" : "{\"result\": {\"summary\": \"Added user \\\"jdoe\\\"\"}, \"error\": null, \"id\": 0}");
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                }
            });
        }

        [Fact]
        public void Connect_logs_in_and_add_user_posts_user_add_with_the_session()
        {
            string password = Encrypt.TripleDES("s3cret&x", Globals.GetString(Globals.lsb));
            var connect = Workflow.Run(new ConnectToIPA { Hostname = host, CurlFilePath = "curl", Username = "admin", Password = password, Timeout = 10 });

            Assert.Equal("0", connect["Output"]);
            var connection = Assert.IsType<IPAConnection>(connect["OutputConnection"]);
            Assert.Equal(host, connection.Hostname);

            var add = Workflow.Run(new AddNewUserToIPA { Connection = new global::System.Activities.InArgument<object>(ctx => connection), IPAddress = "jdoe", Name = "John Doe", UserDisplayName = "John Doe", GivenName = "John", Initials = "JD", SN = "Doe", Password = password, Timeout = 10 });

            Assert.Equal("0", add["Output"]);
            Assert.Contains("Added user", (string)add["OutputResult"]);
            Assert.Equal("POST /ipa/session/login_password user=admin&password=s3cret%26x", requests[0]);
            Assert.StartsWith("POST /ipa/session/json {\"id\": 0, \"method\": \"user_add\", \"params\": [[\"jdoe\"], {\"all\": false, \"cn\": \"John Doe\"", requests[1]);
            Assert.Contains("\"userpassword\": \"s3cret&x\"", requests[1]);
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using Xunit;

namespace ActivityLibraries.Network.Tests
{
    /// <summary>
    /// An HTTP service on a free port of 127.0.0.1 that keeps the last request it received and
    /// answers with the status and body set by the test.
    /// </summary>
    internal sealed class HttpService : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public HttpService(HttpStatusCode status, string reply)
        {
            Url = "http://127.0.0.1:" + Servers.FreePort() + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        Method = context.Request.HttpMethod;
                        Query = context.Request.Url.Query;
                        Headers = context.Request.Headers;
                        using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                            Body = reader.ReadToEnd();
                        byte[] bytes = Encoding.UTF8.GetBytes(reply);
                        context.Response.StatusCode = (int)status;
                        context.Response.AddHeader("X-Service", "test");
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                    // The listener was stopped.
                }
            }) { IsBackground = true }.Start();
        }

        public string Url { get; private set; }

        public string Method { get; private set; }

        public string Query { get; private set; }

        public System.Collections.Specialized.NameValueCollection Headers { get; private set; }

        public string Body { get; private set; }

        public void Dispose()
        {
            listener.Close();
        }
    }

    /// <summary>103, HTTP and network activities against local listeners and this machine.</summary>
    public class HttpTests
    {
        private static Dictionary<string, object> Request(string url, string method, params object[] pairs)
        {
            var inputs = new Dictionary<string, object> { { "url", url }, { "method", method }, { "username", "" }, { "Timeout", 10u } };
            for (int i = 0; i < pairs.Length; i += 2)
                inputs.Add((string)pairs[i], pairs[i + 1]);
            return inputs;
        }

        [Fact]
        public void http_sends_the_parameters_and_headers_and_returns_the_reply()
        {
            using (var service = new HttpService(HttpStatusCode.OK, "pong"))
            {
                var activity = new http { HeadersValue = new System.Collections.ObjectModel.ObservableCollection<NameValuePair> { new NameValuePair { Name = "X-Token", Value = "t1" } } };
                var run = Workflow.Run(activity, Request(service.Url + "ping", "GET", "dynamicParameters", "a,1|b,2"));

                Assert.Equal("pong", run["Output"]);
                Assert.Equal("OK", run["OutputStatusCode"]);
                Assert.Equal("test", ((Dictionary<string, string>)run["OutputHeaders"])["X-Service"]);
                Assert.Equal("?a=1&b=2", service.Query);
                Assert.Equal("t1", service.Headers["X-Token"]);
            }
        }

        [Fact]
        public void httpV2_posts_the_body()
        {
            using (var service = new HttpService(HttpStatusCode.Created, "{\"id\":1}"))
            {
                var run = Workflow.Run(new httpV2 { BodyStringUsing = "{\"name\":\"x\"}" }, Request(service.Url, "POST"));

                Assert.Equal("POST", service.Method);
                Assert.Equal("{\"name\":\"x\"}", service.Body);
                Assert.Equal("{\"id\":1}", run["Output"]);
                Assert.Equal("Created", run["OutputStatusCode"]);
            }
        }

        [Fact]
        public void httpFileUpload_posts_the_file_as_multipart_form_data_with_basic_authentication()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            File.WriteAllText(file, "file content");
            using (var service = new HttpService(HttpStatusCode.OK, "stored"))
            {
                var run = Workflow.Run(new httpFileUpload { Password = Servers.Secret("pw") },
                    new Dictionary<string, object> { { "url", service.Url }, { "username", "user" }, { "Filename", file } });

                Assert.Equal("stored", run["Output"]);
                Assert.StartsWith("multipart/form-data; boundary=", service.Headers["Content-Type"]);
                Assert.Contains("filename=\"" + file + "\"", service.Body.Replace('\\', '/'));
                Assert.Contains("file content", service.Body);
                Assert.Equal("Basic " + Convert.ToBase64String(Encoding.Default.GetBytes("user:pw")), service.Headers["Authorization"]);
            }
            File.Delete(file);
        }

        [Fact]
        public void An_error_status_is_returned_and_fails_the_step_unless_StopOnError_is_No()
        {
            using (var service = new HttpService(HttpStatusCode.NotFound, "missing"))
            {
                var error = Assert.Throws<Exception>(() => Workflow.Run(new http(), Request(service.Url, "GET")));
                Assert.Contains("404", error.Message);

                var run = Workflow.Run(new http { StopOnError = "No" }, Request(service.Url, "GET"));
                Assert.Equal("missing", run["Output"]);
                Assert.Equal("NotFound", run["OutputStatusCode"]);
            }
        }

        [Fact]
        public void NSLookup_resolves_a_host_name()
        {
            var run = Workflow.Run(new NSLookup(), new Dictionary<string, object> { { "ServerToResolve", "localhost" } });

            Assert.Contains(IPAddress.Loopback, (IPAddress[])run["OutputIPAddresses"]);
        }

        [Fact]
        public void PingMachine_answers_for_this_machine()
        {
            var run = Workflow.Run(new PingMachine(), new Dictionary<string, object> { { "Machine", "127.0.0.1" } });

            Assert.True((bool)run["PingSuccesful"]);
            Assert.Equal("127.0.0.1", ((Dictionary<string, string>)run["PingReply"])["Address"]);
        }

        [Fact]
        public void An_unknown_host_fails_the_lookup_and_the_ping_and_Enabled_No_does_nothing()
        {
            var error = Assert.Throws<Exception>(() => Workflow.Run(new NSLookup(), new Dictionary<string, object> { { "ServerToResolve", "no-such-host.invalid" } }));
            Assert.Contains("An error has occurred", error.Message);

            var run = Workflow.Run(new PingMachine { StopOnError = "No" }, new Dictionary<string, object> { { "Machine", "no-such-host.invalid" } });
            Assert.False((bool)run["PingSuccesful"]);
            Assert.Empty((Dictionary<string, string>)run["PingReply"]);

            using (var service = new HttpService(HttpStatusCode.OK, "pong"))
            {
                Assert.Empty(Workflow.Run(new http { Enabled = "No", url = service.Url, method = "GET" }).Outputs);
                Assert.Null(service.Method);
            }
        }
    }
}

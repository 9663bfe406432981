using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using GaldaLor;
using GaldaLor.Dfm;
using GaldaLor.Filer.Vserver.Volume;
using Xunit;

namespace StorageSdk.Tests
{
    // The storage system can't be had here: a listener on 127.0.0.1 plays its XML endpoint,
    // records the request it gets and answers with the given status and body.
    internal sealed class FakeFiler : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Task served;
        public readonly int Port;
        public string Path, Authorization, Body;

        public FakeFiler(int status, string reply)
        {
            Port = FreePort();
            listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            listener.Start();
            served = Task.Run(() =>
            {
                HttpListenerContext ctx = listener.GetContext();
                Path = ctx.Request.Url.AbsolutePath;
                Authorization = ctx.Request.Headers["Authorization"];
                using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) Body = r.ReadToEnd();
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            });
        }

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public static NaServer Server(int port)
        {
            var server = new NaDfm(IPAddress.Loopback) { ForceUseUnsecure = true };
            server.Port = port;
            server.Credentials = new NetworkCredential("admin", "secret");
            return server;
        }

        public static string Envelope(string results)
        {
            return "<?xml version='1.0' encoding='UTF-8' ?>\n<!DOCTYPE galdalor SYSTEM 'file:/etc/galdalor_filer.dtd'>\n"
                + "<galdalor version='1.1' xmlns='http://www.vendor.example/filer/admin'>\n" + results + "\n</galdalor>\n";
        }

        public void Dispose()
        {
            served.Wait(5000);
            listener.Close();
        }
    }

    public class VolumeGetIterTests
    {
        [Fact]
        public void Volume_list_is_posted_in_the_envelope_and_the_reply_becomes_the_result()
        {
            string reply = FakeFiler.Envelope("<results status=\"passed\"><attributes-list>"
                + "<volume-attributes><volume-id-attributes><name>vol0</name><owning-vserver-name>vs1</owning-vserver-name></volume-id-attributes>"
                + "<volume-space-attributes><size>1073741824</size></volume-space-attributes></volume-attributes>"
                + "<volume-attributes><volume-id-attributes><name>vol1</name></volume-id-attributes></volume-attributes>"
                + "</attributes-list><num-records>2</num-records></results>");
            var request = new VolumeGetIter
            {
                MaxRecords = 10,
                Query = new VolumeAttributes { VolumeIdAttributes = new VolumeIdAttributes { Name = "vol*" } }
            };
            VolumeGetIterResult result;
            FakeFiler filer;
            using (filer = new FakeFiler(200, reply))
            {
                result = request.Invoke(FakeFiler.Server(filer.Port));
            }

            Assert.Equal("/apis/XMLrequest", filer.Path);
            Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:secret")), filer.Authorization);
            var doc = new XmlDocument();
            doc.LoadXml(filer.Body);
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("g", "http://www.vendor.example/filer/admin");
            Assert.Equal("1.0", doc.SelectSingleNode("/g:galdalor/@version", ns)?.Value);
            XmlNode call = doc.SelectSingleNode("/g:galdalor/g:volume-get-iter", ns);
            Assert.Equal("10", call.SelectSingleNode("g:max-records", ns)?.InnerText);
            Assert.Equal("vol*", call.SelectSingleNode("g:query/g:volume-attributes/g:volume-id-attributes/g:name", ns)?.InnerText);
            Assert.Null(call.SelectSingleNode("g:tag", ns));

            Assert.Equal("passed", result.APIStatus);
            Assert.Equal(2L, result.NumRecords);
            Assert.Equal(new[] { "vol0", "vol1" }, Array.ConvertAll(result.AttributesList, v => v.VolumeIdAttributes.Name));
            Assert.Equal("vs1", result.AttributesList[0].VolumeIdAttributes.OwningVserverName);
            Assert.Equal(1073741824m, result.AttributesList[0].VolumeSpaceAttributes.Size);
        }

        // A failed status, a 401 and a reply without results each end the call with the SDK's
        // own exception type.
        [Theory]
        [InlineData(200, "<results status=\"failed\" reason=\"No volume named vol9 exists\" errno=\"13040\"/>", typeof(NaException), "13040")]
        [InlineData(401, "", typeof(NaAuthException), "Incorrect credentials")]
        [InlineData(200, "<error>busy</error>", typeof(NaException), "No <results> tag")]
        public void Faults_end_the_call_with_the_sdk_exception(int status, string results, Type expected, string message)
        {
            Exception e;
            using (var filer = new FakeFiler(status, FakeFiler.Envelope(results)))
            {
                e = Record.Exception(() => new VolumeGetIter { MaxRecords = 1 }.Invoke(FakeFiler.Server(filer.Port)));
            }

            Assert.IsType(expected, e);
            Assert.Contains(message, e.Message);
        }

        [Fact]
        public void Refused_connection_is_a_connection_exception_with_the_resource_text()
        {
            NaServer server = FakeFiler.Server(FakeFiler.FreePort());

            var e = Assert.IsType<NaConnectionException>(Record.Exception(() => new VolumeGetIter().Invoke(server)));
            Assert.Contains("using HTTP", e.Message);
        }
    }
}

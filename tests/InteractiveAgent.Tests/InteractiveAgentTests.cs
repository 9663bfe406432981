using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace InteractiveAgent.Tests
{
    // The interactive agent (030) started as its own process under Mono on 127.0.0.1, with its
    // App.config pointing the REST API at a listener in the test that plays the two calls its
    // sign-in makes.
    public class InteractiveAgentTests
    {
        [Fact]
        public void Token_from_the_rest_api_sign_in_opens_RunScript_which_stops_at_the_desktop_session_launch()
        {
            int agentPort = FreePort(), restPort = FreePort();
            var restCalls = new List<string>();
            using (var restApi = new HttpListener())
            {
                restApi.Prefixes.Add("http://127.0.0.1:" + restPort + "/");
                restApi.Start();
                new Thread(() =>
                {
                    while (restApi.IsListening)
                    {
                        HttpListenerContext c;
                        try { c = restApi.GetContext(); } catch (HttpListenerException) { return; }
                        string body = new StreamReader(c.Request.InputStream).ReadToEnd();
                        lock (restCalls) restCalls.Add(c.Request.Url.AbsolutePath + " " + body.Replace("\r", "").Replace("\n", "").Replace(" ", ""));
                        byte[] reply = Encoding.UTF8.GetBytes(c.Request.Url.AbsolutePath.EndsWith("GetClientIDForHash") ? "3" : "{\"Item1\":3,\"Item2\":true}");
                        c.Response.OutputStream.Write(reply, 0, reply.Length);
                        c.Response.Close();
                    }
                }) { IsBackground = true }.Start();

                string folder = CopyProgram();
                File.WriteAllText(Path.Combine(folder, "InteractiveAgent.exe.config"),
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>" +
                    "<add key=\"InteractiveAgentAddress\" value=\"http://127.0.0.1:" + agentPort + "/\" />" +
                    "<add key=\"PlatformGuid\" value=\"\" />" +
                    "<add key=\"FlowsterRestApi\" value=\"http://127.0.0.1:" + restPort + "/\" />" +
                    "</appSettings></configuration>");
                var agent = Process.Start(new ProcessStartInfo("mono", "InteractiveAgent.exe") { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true });
                try
                {
                    var client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:" + agentPort) };
                    WaitUntilAnswering(client, agent);

                    var token = client.PostAsync("/token", new FormUrlEncodedContent(new Dictionary<string, string>
                    {
                        ["grant_type"] = "password", ["username"] = @"CORP\alice", ["password"] = "secret", ["scope"] = "clienthash"
                    })).Result;
                    Assert.Equal(HttpStatusCode.OK, token.StatusCode);
                    Assert.Equal(new[] { "/api/Tasks/GetClientIDForHash \"clienthash\"", "/api/jwt/LogonTenant {\"Item1\":\"CORP\\\\alice\",\"Item2\":3}" }, restCalls.ToArray());

                    string script = Path.Combine(folder, "script.sikuli");
                    File.WriteAllText(script, "");
                    var run = new HttpRequestMessage(HttpMethod.Post, "/Operations/RunScript")
                    {
                        Content = new StringContent(JsonConvert.SerializeObject(new Dictionary<string, string> { ["ScriptPath"] = script }), Encoding.UTF8, "application/json")
                    };
                    run.Headers.Authorization = new AuthenticationHeaderValue("Bearer", (string)JObject.Parse(token.Content.ReadAsStringAsync().Result)["access_token"]);
                    var ran = client.SendAsync(run).Result;
                    Assert.Equal(HttpStatusCode.InternalServerError, ran.StatusCode);
                    Assert.Contains("desktop session", ran.Content.ReadAsStringAsync().Result);
                }
                finally
                {
                    agent.Kill();
                    restApi.Stop();
                }
            }
        }

        static void WaitUntilAnswering(HttpClient client, Process agent)
        {
            for (DateTime deadline = DateTime.UtcNow.AddSeconds(60); ; Thread.Sleep(500))
            {
                try
                {
                    if (client.GetAsync("/help").Result.IsSuccessStatusCode)
                        return;
                }
                catch (AggregateException)
                {
                }
                if (agent.HasExited || DateTime.UtcNow > deadline)
                    throw new Exception("The interactive agent did not start: " + agent.StandardOutput.ReadToEnd());
            }
        }

        // A copy of the program's output folder (<root>/030_InteractiveAgent/bin/<Configuration>/net48).
        static string CopyProgram()
        {
            var binDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string programDir = Path.Combine(binDir.Parent.Parent.Parent.Parent.Parent.FullName, "030_InteractiveAgent", "bin", binDir.Parent.Name, "net48");
            string folder = Path.Combine(Path.GetTempPath(), "interactiveagent_" + Guid.NewGuid().ToString("N").Substring(0, 12));
            foreach (string file in Directory.GetFiles(programDir, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(folder, file.Substring(programDir.Length).TrimStart(Path.DirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            return folder;
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}

using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.Activities;
using RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.SCOService;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using Xunit;

namespace ActivityLibraries.Enterprise.Tests
{
    /// <summary>
    /// 070, System Center Orchestrator. A listener on 127.0.0.1 answers as the Orchestrator web
    /// service (OData, Atom) does, and keeps the requests it got.
    /// </summary>
    public class OrchestratorTests : IDisposable
    {
        private const string Ns = "Microsoft.SystemCenter.Orchestrator.WebService.";
        private static readonly Guid RunbookId = new Guid("0f8fad5b-d9cb-469f-a165-70867728950e");
        private static readonly Guid TargetParameterId = new Guid("7c9e6679-7425-40de-944b-e07fc1f90ae7");
        private static readonly Guid NewJobId = new Guid("3f2504e0-4f89-11d3-9a0c-0305e82c3301");

        private readonly HttpListener listener = new HttpListener();
        private readonly string root;
        private readonly List<string> requests = new List<string>();

        public OrchestratorTests()
        {
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            int port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            root = "http://127.0.0.1:" + port + "/Orchestrator2012/Orchestrator.svc/";
            listener.Prefixes.Add(root);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext http;
                try { http = listener.GetContext(); } catch { return; }
                string body = new StreamReader(http.Request.InputStream).ReadToEnd();
                string path = Uri.UnescapeDataString(http.Request.Url.PathAndQuery);
                lock (requests) requests.Add(http.Request.HttpMethod + " " + path + "\n" + body);

                string reply;
                string type = "application/atom+xml;charset=utf-8";
                if (path.Contains("/$count"))
                {
                    reply = "1";
                    type = "text/plain;charset=utf-8";
                }
                else if (path.Contains("/RunbookServers"))
                    reply = Feed("RunbookServers", Entry("RunbookServers", "RunbookServer", Guid.Empty, "<d:Name>RBS01</d:Name>"));
                else if (path.Contains("/Runbooks"))
                    reply = Feed("Runbooks", Entry("Runbooks", "Runbook", RunbookId,
                        "<d:Name>Restart service</d:Name><d:CreatedBy>DOMAIN\\ops</d:CreatedBy><d:IsMonitor m:type=\"Edm.Boolean\">false</d:IsMonitor>"));
                else if (path.Contains("/RunbookParameters"))
                    reply = Feed("RunbookParameters", Entry("RunbookParameters", "RunbookParameter", TargetParameterId,
                        "<d:RunbookId m:type=\"Edm.Guid\">" + RunbookId + "</d:RunbookId><d:Name>Target</d:Name><d:Type>String</d:Type><d:Direction>In</d:Direction>"));
                else if (http.Request.HttpMethod == "POST" && path.EndsWith("/Jobs"))
                {
                    http.Response.StatusCode = 201;
                    http.Response.AddHeader("Location", root + "Jobs(guid'" + NewJobId + "')");
                    reply = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + Entry("Jobs", "Job", NewJobId,
                        "<d:RunbookId m:type=\"Edm.Guid\">" + RunbookId + "</d:RunbookId><d:Status>Pending</d:Status>", true);
                }
                else if (path.Contains("/Jobs") && http.Request.HttpMethod == "GET")
                    reply = Feed("Jobs", Entry("Jobs", "Job", NewJobId, "<d:Status>Running</d:Status>"));
                else if (path.Contains("/Jobs("))
                {
                    http.Response.StatusCode = 204;
                    reply = "";
                }
                else
                {
                    http.Response.StatusCode = 404;
                    reply = "";
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                http.Response.ContentType = type;
                http.Response.AddHeader("DataServiceVersion", "1.0;");
                http.Response.OutputStream.Write(bytes, 0, bytes.Length);
                http.Response.Close();
            }
        }

        private string Feed(string set, string entries)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><feed xml:base=\"" + root + "\" xmlns=\"http://www.w3.org/2005/Atom\" " + Namespaces
                + "><id>" + root + set + "</id><title type=\"text\">" + set + "</title><updated>2020-01-01T00:00:00Z</updated>" + entries + "</feed>";
        }

        private const string Namespaces = "xmlns:d=\"http://schemas.microsoft.com/ado/2007/08/dataservices\" xmlns:m=\"http://schemas.microsoft.com/ado/2007/08/dataservices/metadata\"";

        private string Entry(string set, string type, Guid id, string properties, bool top = false)
        {
            return "<entry" + (top ? " xml:base=\"" + root + "\" xmlns=\"http://www.w3.org/2005/Atom\" " + Namespaces : "") + "><id>" + root + set + "(guid'" + id + "')</id>"
                + "<category term=\"" + Ns + type + "\" scheme=\"http://schemas.microsoft.com/ado/2007/08/dataservices/scheme\" />"
                + "<link rel=\"edit\" title=\"" + type + "\" href=\"" + set + "(guid'" + id + "')\" /><title /><updated>2020-01-01T00:00:00Z</updated><author><name /></author>"
                + "<content type=\"application/xml\"><m:properties><d:Id m:type=\"Edm.Guid\">" + id + "</d:Id>" + properties + "</m:properties></content></entry>";
        }

        private InArgument<object> Session()
        {
            return new InArgument<object>(c => new OrchestratorContext(new Uri(root)));
        }

        [Fact]
        public void StartRunbook_posts_a_job_with_the_runbook_input_parameters()
        {
            var run = Workflow.Run(new StartRunbook
            {
                Session = Session(),
                runbookId = RunbookId.ToString(),
                parametersCollection = new ObservableCollection<NameValuePair> { new NameValuePair { Name = "Target", Value = "srv<1>&2" } }
            });

            Assert.Equal(NewJobId.ToString(), run["Output"]);
            string post = requests.Single(x => x.StartsWith("POST "));
            Assert.StartsWith("POST /Orchestrator2012/Orchestrator.svc/Jobs", post);
            Assert.Contains("&lt;Data&gt;&lt;Parameter&gt;&lt;ID&gt;{" + TargetParameterId + "}&lt;/ID&gt;&lt;Value&gt;srv&amp;lt;1&amp;gt;&amp;amp;2&lt;/Value&gt;&lt;/Parameter&gt;&lt;/Data&gt;", post);
            Assert.Contains("<d:CreatedBy>DOMAIN\\ops</d:CreatedBy>", post);
            Assert.Contains(requests, x => x.StartsWith("GET /Orchestrator2012/Orchestrator.svc/Runbooks(guid'" + RunbookId + "')"));
        }

        [Fact]
        public void StopJob_sets_the_job_status_to_Canceled()
        {
            var run = Workflow.Run(new StopJob { Session = Session(), jobId = NewJobId.ToString() });

            Assert.Equal(true, run["Output"]);
            string update = requests.Last();
            Assert.Matches("^(MERGE|PUT|PATCH) /Orchestrator2012/Orchestrator.svc/Jobs\\(guid'" + NewJobId + "'\\)", update);
            Assert.Contains("<d:Status>Canceled</d:Status>", update);
        }

        [Fact]
        public void ListRunbookServers_lists_each_server()
        {
            var run = Workflow.Run(new ListRunbookServers { Session = Session() });

            var server = Assert.Single((Collection<Dictionary<string, string>>)run["Output"]);
            Assert.Equal("RBS01", server["Name"]);
            Assert.Equal(Guid.Empty.ToString(), server["Id"]);
        }

        [Fact]
        public void Errors_and_a_disabled_step()
        {
            var error = Assert.Throws<Exception>(() => Workflow.Run(new ListRunbookServers { Session = new InArgument<object>(c => "no session") }));
            Assert.Contains("not an Orchestrator connection", error.Message);

            var run = Workflow.Run(new StartRunbook { Session = Session(), runbookId = " ", StopOnError = "No" });
            Assert.Contains("Please specify a valid Runbook Id", run.AllTracked);

            Workflow.Run(new StartRunbook { Session = Session(), runbookId = RunbookId.ToString(), Enabled = "No" });
            Assert.Empty(requests);
        }
    }
}

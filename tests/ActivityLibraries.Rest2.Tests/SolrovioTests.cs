using System.Collections.Generic;
using RALVIDOR.Flowster.ActivityLibrary.Solrovio.Activities;
using Xunit;

namespace ActivityLibraries.Rest2.Tests
{
    /// <summary>087, Solrovio activities through 129's SOAP client against a local service answering as the HttpMoc web service.</summary>
    public class SolrovioTests
    {
        /// <summary>A SOAP 1.1 reply of an HttpMoc operation whose result is the XML given.</summary>
        private static string Reply(string operation, string result)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<" + operation + "Response xmlns=\"http://www.solrovio.de\">" + result + "</" + operation + "Response></soap:Body></soap:Envelope>";
        }

        private static Service HttpMoc()
        {
            return new Service().On("POST solrovio.de/Login\"", 200, Reply("Login", "<LoginResult><login loginid=\"L-77\" /></LoginResult>"));
        }

        private static string Connect(Service service)
        {
            var run = Workflow.Run(new ConnectToSolrovio { Password = Service.Secret("pw1") },
                new Dictionary<string, object> { { "Username", "DOM\\ann" }, { "SolrovioURL", service.Url + "httpmoc/httpmoc.asmx" } });
            return (string)run["Output"];
        }

        [Fact]
        public void Connect_logs_in_and_outputs_url_and_login_id()
        {
            using (var service = HttpMoc())
            {
                Assert.Equal(service.Url + "httpmoc/httpmoc.asmx;L-77", Connect(service));
                var login = service.Last("POST");
                Assert.Equal("/httpmoc/httpmoc.asmx", login.Path);
                Assert.Contains("<username>DOM\\ann</username>", login.Body);
                Assert.Contains("<password>pw1</password>", login.Body);
            }
        }

        [Fact]
        public void AddNewServer_creates_the_client_with_the_login_id()
        {
            using (var service = HttpMoc().On("POST solrovio.de/CreateClient\"", 200, Reply("CreateClient", "<CreateClientResult><client status=\"OK\" /></CreateClientResult>")))
            {
                var run = Workflow.Run(new AddNewServer(), new Dictionary<string, object>
                {
                    { "connection", Connect(service) }, { "Hostname", "srv01" }, { "DisplaySolrovioName", "Server 1" }, { "DomainName", "corp" },
                    { "IPSolrovio", "10.0.0.5" }, { "MAC", "00:11:22:33:44:55" }, { "HWProfileGUID", "hw1" }, { "GroupGUID", "g1" }
                });

                Assert.Equal("OK", run["Output"]);
                var create = service.Last("POST").Body;
                Assert.Contains("<hostname>srv01</hostname>", create);
                Assert.Contains("<loginid>L-77</loginid>", create);
            }
        }

        [Fact]
        public void Job_guid_removal_and_client_list_read_the_replies()
        {
            using (var service = HttpMoc()
                .On("POST solrovio.de/GetGroupInfo\"", 200, Reply("GetGroupInfo", "<GetGroupInfoResult><groups><group GUID=\"G0\" /><job GUID=\"J-1\" /></groups></GetGroupInfoResult>"))
                .On("POST solrovio.de/DeleteJobTarget\"", 200, Reply("DeleteJobTarget", "<DeleteJobTargetResult><jobtarget status=\"deleted\" /></DeleteJobTargetResult>"))
                .On("POST solrovio.de/GetClientList\"", 200, Reply("GetClientList", "<GetClientListResult><clients><client GUID=\"C1\" DisplayName=\"srv01\" /></clients></GetClientListResult>")))
            {
                string connection = Connect(service);

                var job = Workflow.Run(new GetJobInfo(), new Dictionary<string, object> { { "connection", connection }, { "JobName", "Patch" }, { "GroupGuid", "g1" } });
                Assert.Equal("J-1", job["GUID"]);

                var removed = Workflow.Run(new RemoveServerFromJob(), new Dictionary<string, object> { { "connection", connection }, { "JOBName", "Patch" }, { "MachineGuid", "C1" } });
                Assert.Equal("deleted", removed["Output"]);
                Assert.Contains("<machine>C1</machine>", service.Last("POST").Body);

                var clients = Workflow.Run(new GetClientsList(), new Dictionary<string, object> { { "connection", connection }, { "GroupGUID", "g1" } });
                Assert.Equal(new[] { new KeyValuePair<string, string>("C1", "srv01") }, (List<KeyValuePair<string, string>>)clients["Output"]);
            }
        }

        [Fact]
        public void A_reply_without_the_job_is_tracked_as_incorrect_parameters()
        {
            using (var service = HttpMoc().On("POST solrovio.de/GetGroupInfo\"", 200, Reply("GetGroupInfo", "<GetGroupInfoResult><groups><group GUID=\"G0\" /></groups></GetGroupInfoResult>")))
            {
                var run = Workflow.Run(new GetJobInfo { TrackOutputs = "Yes" }, new Dictionary<string, object> { { "connection", Connect(service) }, { "JobName", "None" }, { "GroupGuid", "g1" } });

                Assert.Null(run["GUID"]);
                Assert.Equal(new[] { "Incorrect Parameters" }, run.Tracked("Output Error"));
            }
        }
    }
}

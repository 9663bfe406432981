using System;
using System.Collections.Generic;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.AlgoSec.Activities;
using Xunit;

namespace ActivityLibraries.Rest2.Tests
{
    /// <summary>125, AlgoSec FireFlow activities against a local HTTPS service answering as FireFlow's REST API.</summary>
    public class AlgoSecTests
    {
        private static object Connect(HttpsService service)
        {
            var run = Workflow.Run(new ConnectToAlgoSec { Password = Service.Secret("pw1") },
                new Dictionary<string, object> { { "AlgoSecIP", "127.0.0.1:" + service.Port }, { "User", "admin" } });
            var session = (RALVIDOR.Flowster.ActivityLibrary.Classes.AlgoSec.AlgoSecConnection)run["session"];
            // The connection accepts the service's certificate through the process-wide callback it
            // sets after creating its request; Mono reads that callback when the request is created
            // (.NET Framework when it connects), so a first call here sets it for the test's calls.
            try { session.Invoke("warm-up"); } catch (Exception) { }
            service.Requests.Clear();
            return session;
        }

        [Fact]
        public void CreateChange_posts_the_ticket_with_basic_credentials_and_returns_its_id()
        {
            using (var service = new HttpsService())
            {
                service.On("POST /FireFlow/REST/1.0/ticket/new", 200, "{\"id\":\"1234\"}");
                var activity = new CreateChange();
                activity.CustomFields.Add(new RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.NameValuePair { Name = "Zone", Value = "DMZ" });
                var run = Workflow.Run(activity, new Dictionary<string, object>
                {
                    { "Session", Connect(service) }, { "Requestor", "ann@example.org" }, { "Queue", "Firewall" }, { "Subject", "Open 443" }
                });

                Assert.Equal("1234", run["Output"]);
                var post = service.Last("POST");
                Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:pw1")), post.Headers["Authorization"]);
                Assert.Equal("{\"Requestor\":\"ann@example.org\",\"Queue\":\"Firewall\",\"Subject\":\"Open 443\",\"Zone\":\"DMZ\"}", post.Body);
            }
        }

        [Fact]
        public void GetChangeStatus_returns_the_status_and_an_unknown_change_fails()
        {
            using (var service = new HttpsService())
            {
                service.On("GET /FireFlow/REST/1.0/get/42", 200, "{\"id\":\"42\",\"status\":\"open\"}");
                object session = Connect(service);

                var run = Workflow.Run(new GetChangeStatus(), new Dictionary<string, object> { { "Session", session }, { "SpecifiedChange", "42" } });
                Assert.Equal("open", run["Output"]);

                var error = Assert.ThrowsAny<Exception>(() => Workflow.Run(new GetChangeStatus { StopOnError = "Yes" },
                    new Dictionary<string, object> { { "Session", session }, { "SpecifiedChange", "7" } }));
                Assert.Contains("The specified change request could not be found", error.Message);
            }
        }

        [Fact]
        public void CreateChange_needs_a_requestor_and_a_disconnected_session_sends_nothing()
        {
            using (var service = new HttpsService())
            {
                object session = Connect(service);
                var missing = Workflow.Run(new CreateChange { StopOnError = "No" }, new Dictionary<string, object> { { "Session", session }, { "Requestor", " " }, { "Queue", "Firewall" } });
                Assert.Contains(missing.Tracked(""), t => t.Contains("Please specify a valid Requestor"));

                Workflow.Run(new DisconnectFromAlgoSec(), new Dictionary<string, object> { { "session", session } });
                Assert.ThrowsAny<Exception>(() => Workflow.Run(new CreateChange { StopOnError = "Yes" },
                    new Dictionary<string, object> { { "Session", session }, { "Requestor", "ann" }, { "Queue", "Firewall" } }));
                Assert.Empty(service.Requests);
            }
        }
    }
}

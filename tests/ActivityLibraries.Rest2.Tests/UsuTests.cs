using System;
using System.Collections.Generic;
using RALVIDOR.Flowster.ActivityLibrary.USU.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using Xunit;

namespace ActivityLibraries.Rest2.Tests
{
    /// <summary>056, USU Valuemation activities against a local service answering as Valuemation's REST API (gettoken, execwf).</summary>
    public class UsuTests
    {
        private static USUValuemationToken Token(Service service)
        {
            return new USUValuemationToken { Url = service.Url.TrimEnd('/'), Token = "t-1", AccessToken = "a-1", System = "Valuemation", ClientId = "01" };
        }

        [Fact]
        public void GetToken_posts_the_credentials_and_outputs_the_session()
        {
            using (var service = new Service().On("POST /vmweb/services/api/gettoken", 200, "{\"token\":\"t-42\"}"))
            {
                var run = Workflow.Run(new GetToken { System = "Valuemation", Password = Service.Secret("pw1") },
                    new Dictionary<string, object> { { "Username", "ann" }, { "USUUrl", service.Url.TrimEnd('/') }, { "AccessToken", "a-1" }, { "ClientId", "01" } });

                var token = (USUValuemationToken)run["Output"];
                Assert.Equal("t-42", token.Token);
                Assert.Equal("{\"username\":\"ann\",\"password\":\"pw1\"}", service.Last("POST").Body);
            }
        }

        [Fact]
        public void ChangeObject_sends_the_fields_and_returns_the_result()
        {
            using (var service = new Service().On("POST /vmweb/services/api/execwf", 200, "{\"result\":{\"score\":\"OK\",\"id\":\"INC-7#\",\"message\":{\"messageId\":\"M1\"}}}"))
            {
                var activity = new ChangeObject { FieldsToChange = new System.Collections.ObjectModel.ObservableCollection<NameValuePair> { new NameValuePair { Name = "status", Value = "CLOSED" } } };
                var run = Workflow.Run(activity, new Dictionary<string, object> { { "Token", Token(service) }, { "ObjectType", "INC" }, { "ObjectId", "7" } });

                var output = (Dictionary<string, string>)run["Output"];
                Assert.Equal("OK", output["SCORE"]);
                Assert.Equal("M1", output["MESSAGEID"]);
                string body = service.Last("POST").Body;
                Assert.Contains("\"service\":\"ChangeObject\"", body);
                Assert.Contains("\"params\":{\"id\":\"INC-7#\",\"fields\":[{\"name\":\"status\",\"value\":\"CLOSED\"}]}", body);
            }
        }

        [Fact]
        public void CreateIncident_returns_the_ticket_or_the_message_of_a_refusal()
        {
            using (var service = new Service().On("POST /vmweb/services/api/execwf", 200, "{\"score\":\"OK\",\"id\":\"1\",\"data\":{\"id\":\"T-9\",\"ticketno\":\"INC000009\"}}"))
            {
                var inputs = new Dictionary<string, object> { { "Token", Token(service) }, { "TicketType", "Incident" }, { "TicketShortText", "Printer down" }, { "TicketDescription", "3rd floor" }, { "RequestedBy", "P100" } };
                var created = (Dictionary<string, string>)Workflow.Run(new CreateIncident(), inputs)["Output"];
                Assert.Equal("INC000009", created["TICKETNO"]);
                Assert.Contains("\"tckShorttext\":\"Printer down\"", service.Last("POST").Body);

                service.On("POST /vmweb/services/api/execwf", 200, "{\"score\":\"ERROR\",\"id\":\"2\",\"message\":{\"messageId\":\"E17\"}}");
                var refused = (Dictionary<string, string>)Workflow.Run(new CreateIncident(), inputs)["Output"];
                Assert.Equal("ERROR", refused["SCORE"]);
                Assert.Equal("", refused["TICKETNO"]);
                Assert.Equal("E17", refused["MESSAGEID"]);
            }
        }

        [Fact]
        public void GetToken_refused_fails_with_the_status()
        {
            using (var service = new Service().On("POST /vmweb/services/api/gettoken", 401, "{}"))
            {
                var error = Assert.ThrowsAny<Exception>(() => Workflow.Run(new GetToken { System = "Valuemation", Password = Service.Secret("bad"), StopOnError = "Yes" },
                    new Dictionary<string, object> { { "Username", "ann" }, { "USUUrl", service.Url.TrimEnd('/') }, { "AccessToken", "a-1" }, { "ClientId", "01" } }));
                Assert.Contains("StatusCode: Unauthorized", error.Message);
            }
        }
        [Fact]
        public void GetObject_reads_the_requested_fields_of_each_object()
        {
            using (var service = new Service().On("POST /vmweb/services/api/execwf", 200,
                "{\"result\":{\"score\":\"OK\",\"data\":{\"objects\":{\"INC-7#\":{\"status\":\"OPEN\",\"prio\":\"2\"}}}}}"))
            {
                var activity = new GetObject();
                activity.ObjectIds.Add(new NameValuePair { Name = "INC-7#" });
                activity.RequestedFields.Add(new NameValuePair { Name = "status" });
                var run = Workflow.Run(activity, new Dictionary<string, object> { { "Token", Token(service) } });

                var objects = (Dictionary<string, Dictionary<string, string>>)run["Output"];
                Assert.Equal("OPEN", objects["INC-7#"]["status"]);
                Assert.Contains("\"params\":{\"objects\":[{\"id\":\"INC-7#\"}],\"fields\":[{\"name\":\"status\"}]}", service.Last("POST").Body);
            }
        }

        [Fact]
        public void CreateObject_and_ReturnSuccessMessage_create_objects_and_return_score_and_id()
        {
            const string reply = "{\"result\":{\"score\":\"OK\",\"data\":{\"id\":\"X-5#\"},\"message\":{\"messageId\":\"M2\"}}}";
            using (var service = new Service().On("POST /vmweb/services/api/execwf", 200, reply))
            {
                var create = new CreateObject();
                create.ObjectProperties.Add(new NameValuePair { Name = "name", Value = "srv01" });
                var created = (Dictionary<string, string>)Workflow.Run(create, new Dictionary<string, object> { { "Token", Token(service) }, { "ObjectType", "Server" } })["Output"];
                Assert.Equal("X-5#", created["ID"]);
                Assert.Contains("\"params\":{\"type\":\"Server\",\"fields\":[{\"name\":\"name\",\"value\":\"srv01\"}]}", service.Last("POST").Body);

                var returned = (Dictionary<string, string>)Workflow.Run(new ReturnSuccessMessage { TrackOutputs = "Yes" },
                    new Dictionary<string, object> { { "Token", Token(service) }, { "Message", "done" }, { "ProcessInstance", "P-1" }, { "ReqitemID", "R-1" } })["Output"];
                Assert.Equal("OK", returned["SCORE"]);
                Assert.Contains("\"type\":\"XAutomationMessage\"", service.Last("POST").Body);
            }
        }
        [Fact]
        public void CreateTicket_CreateChangeRequest_and_CreateErrorObject_send_their_objects()
        {
            const string ticket = "{\"score\":\"OK\",\"id\":\"1\",\"data\":{\"id\":\"T-3\",\"ticketno\":\"TCK3\"}}";
            using (var service = new Service().On("POST /vmweb/services/api/execwf", 200, ticket))
            {
                var token = Token(service);
                var tck = (Dictionary<string, string>)Workflow.Run(new CreateTicket(), new Dictionary<string, object> { { "Token", token }, { "TicketShortText", "VPN" }, { "TicketDescription", "no access" } })["Output"];
                Assert.Equal("TCK3", tck["TICKETNO"]);

                var change = (Dictionary<string, string>)Workflow.Run(new CreateChangeRequest(), new Dictionary<string, object>
                {
                    { "Token", token }, { "Ticketclass", "Change" }, { "Tickettype", "Standard" }, { "Ticketstatus", "NEW" }, { "TicketShortText", "Patch" }, { "TicketDescription", "monthly" }
                })["Output"];
                Assert.Equal("T-3", change["TICKETID"]);
                Assert.Contains("\"ticketclass\":\"Change\"", service.Last("POST").Body);

                service.On("POST /vmweb/services/api/execwf", 200, "{\"result\":{\"score\":\"OK\",\"data\":{\"id\":\"C-1#\"},\"message\":{\"messageId\":\"M3\"}}}");
                Workflow.Run(new CreateErrorObject(), new Dictionary<string, object> { { "Token", token }, { "ErrorMessage", "disk full" }, { "ObjectType", "INC" }, { "ObjectId", "7" } });
                Assert.Contains("{\"name\":\"reqComment\",\"value\":\"disk full\"}", service.Last("POST").Body);
            }
        }

        [Fact]
        public void ProcessEngineReturn_sends_the_event_and_reads_the_state()
        {
            using (var service = new Service().On("POST /services/api/sendMessage", 200, "{\"status\":\"state=DONE|when=2026-01-01|eventId=E5|message=ok\"}"))
            {
                var run = Workflow.Run(new ProcessEngineReturn { System = "Valuemation", Password = Service.Secret("pw1") }, new Dictionary<string, object>
                {
                    { "USUUrl", service.Url.TrimEnd('/') }, { "Username", "ann" }, { "AccessToken", "a-1" }, { "CorrelationName", "proc" }, { "Message", "finished" }, { "ReturnCode", "OK" }
                });

                Assert.Equal("DONE", run["ReturnState"]);
                Assert.Equal("E5", run["EventId"]);
                var body = service.Last("POST").Body;
                Assert.Contains("\"password\":\"pw1\"", body);
                Assert.Contains("\"returnCode\":0", body);
            }
        }
    }
}

using System;
using System.Activities;
using System.Collections.Generic;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Activities;
using RALVIDOR.Helpers.Cryptography;
using Xunit;

namespace ActivityLibraries.Enterprise.Tests
{
    /// <summary>
    /// 068, MIM PAM and Certificate Management REST APIs, answered by a local listener as the
    /// services document them.
    /// </summary>
    public class IdentityManagerTests
    {
        private static string Encrypted(string password)
        {
            return Encrypt.TripleDES(password, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb));
        }

        private static KeyValuePair<int, string> Reply(int status, string body)
        {
            return new KeyValuePair<int, string>(status, body);
        }

        private static KeyValuePair<int, string> Answer(string request, string body)
        {
            if (request.EndsWith("/session/sessioninfo"))
                return Reply(200, "{\"value\":[{\"Username\":\"pamadmin\"}]}");
            if (request.StartsWith("GET /api//pamresources/pamroles"))
                return Reply(200, "{\"value\":[{\"RoleID\":\"r-1\",\"DisplayName\":\"SQL Admins\",\"TTL\":\"3600\",\"MFAEnabled\":\"false\"}]}");
            if (request == "POST /api//pamresources/pamrequests")
                return Reply(200, "{\"RequestID\":\"q-7\",\"RequestStatus\":\"Scheduled\",\"RoleID\":\"r-1\",\"Justification\":\"patching\"}");
            if (request == "GET //CertificateManagement/api/v1.0/profiletemplates")
                return Reply(200, "[{\"Name\":\"Smartcard User\",\"Uuid\":\"pt-1\",\"IsSmartcardProfileTemplate\":true}]");
            if (request == "POST //CertificateManagement/api/v1.0/requests")
                return Reply(200, "");
            return Reply(404, "not found");
        }


        [Fact]
        public void PAM_connect_lists_roles_and_requests_a_role()
        {
            using (var service = new JsonService(Answer))
            {
                object connection = Workflow.Run(new ConnectToPAM { Hostname = service.Address, UseSecure = "False", User = "DOMAIN\\pamadmin", Password = Encrypted("pw") })["Connection"];
                Assert.NotNull(connection);

                var roles = (List<Dictionary<string, string>>)Workflow.Run(new GetPAMRoles { Connection = new InArgument<object>(c => connection), FilterDisplayName = "O'Neil" })["Output"];
                Assert.Equal("SQL Admins", Assert.Single(roles)["DisplayName"]);
                Assert.Contains(service.Requests, x => x.Key == "GET /api//pamresources/pamroles?$filter=DisplayName eq 'O''Neil'");

                var created = (Dictionary<string, string>)Workflow.Run(new CreatePAMRequest { Connection = new InArgument<object>(c => connection), Justification = "patching", RoleID = "r-1", RequestedTTL = 3600 })["Output"];
                Assert.Equal("q-7", created["RequestID"]);
                Assert.Equal("", created["ExpirationTime"]);
                string sent = service.Requests.Single(x => x.Key.StartsWith("POST")).Value;
                Assert.Contains("\"RoleId\":\"r-1\"", sent);
                Assert.Contains("\"RequestedTTL\":\"3600\"", sent);
            }
        }

        [Fact]
        public void CM_connect_lists_profile_templates_and_creates_a_request()
        {
            using (var service = new JsonService(Answer))
            {
                object connection = Workflow.Run(new ConnectToCM { Hostname = service.Address, UseSecure = "False", User = "DOMAIN\\cmadmin", Password = Encrypted("pw") })["Connection"];

                var templates = (List<Dictionary<string, string>>)Workflow.Run(new GetProfileTemplates { Connection = new InArgument<object>(c => connection) })["Output"];
                var template = Assert.Single(templates);
                Assert.Equal("pt-1", template["Uuid"]);
                Assert.Equal("True", template["IsSmartcardProfileTemplate"]);

                var run = Workflow.Run(new CreateMIMRequest { Connection = new InArgument<object>(c => connection), ProfileTemplateUUID = "pt-1", Type = "Enroll", Comment = "new card" });
                Assert.Equal("OK", run["Output"]);
                Assert.Equal("{\"datacollection\":[],\"profiletemplateuuid\":\"pt-1\"}", service.Requests.Single(x => x.Key.StartsWith("POST")).Value);
            }
        }

        [Fact]
        public void Errors_and_a_disabled_step()
        {
            using (var service = new JsonService((request, body) => Reply(200, "{\"value\":[]}")))
            {
                // a service that knows no session refuses the connect
                var error = Assert.Throws<Exception>(() => Workflow.Run(new ConnectToPAM { Hostname = service.Address, UseSecure = "False", User = "u", Password = Encrypted("pw") }));
                Assert.Contains("Could not connect to PAM", error.Message);

                // a step without a PAM session
                error = Assert.Throws<Exception>(() => Workflow.Run(new GetPAMRoles { Connection = new InArgument<object>(c => "no session") }));
                Assert.Contains("An error has occurred.", error.Message);

                Workflow.Run(new ConnectToCM { Hostname = service.Address, UseSecure = "False", User = "u", Password = Encrypted("pw"), Enabled = "No" });
                Assert.Single(service.Requests);
            }
        }
    }
}

using System;
using System.Activities;
using System.Collections.Generic;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Activities;
using RALVIDOR.Helpers.Cryptography;
using Xunit;

namespace ActivityLibraries.Enterprise.Tests
{
    /// <summary>
    /// 082, IBM Notes/Domino through its data and mail APIs, answered by a local listener. The
    /// administration steps run Domino's console programs, which can't be had: joined only.
    /// </summary>
    public class DominoTests
    {
        private static KeyValuePair<int, string> Answer(string request, string body)
        {
            switch (request)
            {
                case "POST /crm.nsf/api/data/documents":
                    return new KeyValuePair<int, string>(200, "");
                case "GET /crm.nsf/api/data/documents":
                    return new KeyValuePair<int, string>(200, "[{\"@unid\":\"NEW1\",\"@modified\":\"2024-05-02T10:00:00Z\"},{\"@unid\":\"OLD1\",\"@modified\":\"2023-01-01T08:00:00Z\"}]");
                case "GET /crm.nsf/api/data/collections":
                    return new KeyValuePair<int, string>(200, "[{\"@title\":\"By Name\",\"@href\":\"/crm.nsf/api/data/collections/unid/V1\",\"@modified\":\"2024-01-01T00:00:00Z\",\"@unid\":\"V1\"}]");
                case "GET /mail/jdoe.nsf/api/mail/inbox":
                    return new KeyValuePair<int, string>(200, "[{\"href\":\"/mail/jdoe.nsf/api/mail/messages/M42\",\"date\":\"2024-05-02\",\"from\":\"Ann\",\"subject\":\"Budget\"}]");
                case "GET /names.nsf/api/data/documents/unid/P7":
                    return new KeyValuePair<int, string>(200, "{\"@unid\":\"P7\",\"@href\":\"/names.nsf/api/data/documents/unid/P7\",\"FullName\":\"CN=John Doe/O=Acme\",\"MailServer\":\"CN=mail01/O=Acme\",\"CompanyName\":\"Acme\"}");
            }
            return new KeyValuePair<int, string>(404, "");
        }

        private static InArgument<object> Connect(JsonService service)
        {
            object connection = Workflow.Run(new IBMNotesConnection
            {
                ServerName = service.Address,
                Username = "jdoe",
                Password = Encrypt.TripleDES("pw", RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb))
            })["session"];
            return new InArgument<object>(c => connection);
        }

        [Fact]
        public void CreateDocument_posts_the_fields_and_gives_the_newest_document()
        {
            using (var service = new JsonService(Answer))
            {
                var run = Workflow.Run(new CreateDocument { IBMNotesConnection = Connect(service), Database = "crm.nsf", FirstName = "John", LastName = "Doe", EMail = "jd@acme.test", Content = "<b>hi</b>", City = "Bern" });

                Assert.Equal("NEW1", run["UNIDOutput"]);
                Assert.Equal("2024-05-02T10:00:00Z", run["ModifiedDate"]);
                string posted = service.Requests.First().Value;
                Assert.Contains("\"Firstname\":\"John\"", posted);
                Assert.Contains("\"Body\":{\"contentType\":\"text/html\",\"data\":\"<b>hi</b>\",\"type\":\"richtext\"}", posted);

                var documents = Workflow.Run(new GetDocuments { IBMNotesConnection = Connect(service), DatabaseName = "crm.nsf" });
                Assert.Equal(new List<string> { "NEW1", "OLD1" }, documents["UNID"]);
            }
        }

        [Fact]
        public void Views_mails_and_contacts_are_listed()
        {
            using (var service = new JsonService(Answer))
            {
                var entries = Workflow.Run(new GetEntries { IBMNotesConnection = Connect(service), DatabaseName = "crm.nsf" });
                Assert.Equal(new List<string> { "By Name" }, entries["Titles"]);
                Assert.Equal(new List<string> { "V1" }, entries["UNIDS"]);

                var mails = Workflow.Run(new GetMails { IBMNotesConnection = Connect(service), DatabaseName = "mail/jdoe.nsf" });
                Assert.Equal(new List<string> { "M42" }, mails["Hrefs"]);
                Assert.Equal(new List<string> { "Budget" }, mails["Subject"]);

                var contacts = Workflow.Run(new GetContactsByUNID { IBMNotesConnection = Connect(service), Database = "names.nsf", UNID = "P7" });
                Assert.Equal(new List<string> { "CN=John Doe/O=Acme" }, contacts["Users"]);
                Assert.Equal(new List<string> { "Acme" }, contacts["CompanyName"]);
                Assert.Equal(true, contacts["Status"]);
            }
        }

        [Fact]
        public void Errors_and_a_disabled_step()
        {
            using (var service = new JsonService(Answer))
            {
                // a database the server doesn't know
                var run = Workflow.Run(new GetDocuments { IBMNotesConnection = Connect(service), DatabaseName = "none.nsf" });
                Assert.Equal(false, run["Status"]);

                // a step without a Domino connection
                run = Workflow.Run(new GetEntries { IBMNotesConnection = new InArgument<object>(c => "no session"), DatabaseName = "crm.nsf" });
                Assert.Equal(false, run["Status"]);

                int before = service.Requests.Count;
                Workflow.Run(new GetMails { IBMNotesConnection = Connect(service), DatabaseName = "mail/jdoe.nsf", Enabled = "No" });
                Assert.Equal(before, service.Requests.Count);
            }
        }
    }
}

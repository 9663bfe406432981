using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ActivityLibraries.Rest.Tests;
using RALVIDOR.Flowster.ActivityLibrary.Office365.Activities;
using RALVIDOR.Flowster.ActivityLibrary.Office365.Classes;
using Xunit;

namespace ActivityLibraries.Cloud.Tests
{
    /// <summary>
    /// 021, Office 365 activities against the Outlook REST API v1.0 (outlook.office365.com, fixed in
    /// the code) answered locally; each request is sent with the user's basic credentials.
    /// </summary>
    public class Office365Tests : IClassFixture<MicrosoftCloud>
    {
        private static readonly string Basic = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("ann@example.org:user-pw"));

        private readonly MicrosoftCloud cloud;

        public Office365Tests(MicrosoftCloud cloud)
        {
            this.cloud = cloud;
            cloud.Clear();
        }

        /// <summary>Refuses requests without credentials (as the service does), then answers.</summary>
        private void Answer(int status, string body) =>
            cloud.Reply = r => r.Headers["Authorization"] == null ? RestService.Reply(401, "") : RestService.Reply(status, body);

        private static Connection Connect() =>
            (Connection)Workflow.Run(new ConnectToOffice365 { Password = RestService.Secret("user-pw") }, new Dictionary<string, object> { { "User", "ann@example.org" } })["session"];

        private Received Call() => cloud.Calls.Last();

        [Fact]
        public void GetMessages_reads_the_users_messages_newest_first()
        {
            Answer(200, "{\"value\":[{\"Id\":\"m1\",\"Subject\":\"Old\",\"DateTimeReceived\":\"2026-01-01T08:00:00Z\",\"From\":{\"EmailAddress\":{\"Address\":\"bob@example.org\"}}," +
                "\"Sender\":{\"EmailAddress\":{\"Address\":\"bob@example.org\"}},\"body\":{\"Content\":\"<p>hi</p>\"}},{\"Id\":\"m2\",\"Subject\":\"New\",\"DateTimeReceived\":\"2026-02-01T08:00:00Z\"," +
                "\"From\":{\"EmailAddress\":{\"Address\":\"eve@example.org\"}},\"Sender\":{\"EmailAddress\":{\"Address\":\"eve@example.org\"}},\"body\":{\"Content\":\"x\"}}]}");
            var run = Workflow.Run(new GetMessages(), new Dictionary<string, object> { { "connection", Connect() } });

            Assert.Equal(new[] { "m2", "m1" }, ((List<Message>)run["OutputContacts"]).Select(m => m.Id));
            Assert.Contains("Body: hi, Message ID: m1", run.AllTracked);
            Assert.Equal("GET /api/v1.0/me/messages", Call().Method + " " + Call().Path);
            Assert.Equal(Basic, Call().Headers["Authorization"]);
        }

        [Fact]
        public void CreateContact_posts_the_contact_and_outputs_the_created_one()
        {
            Answer(201, "{\"Id\":\"c1\",\"GivenName\":\"Ann\",\"Surname\":\"Lee\",\"EmailAddresses\":[{\"Address\":\"ann@example.org\",\"Name\":\"\"}]}");
            var run = Workflow.Run(new CreateContact(), new Dictionary<string, object>
            {
                { "connection", Connect() }, { "GivenName", "Ann" }, { "MiddleName", "" }, { "NickName", "" }, { "Surname", "Lee" }, { "EmailAddress", "ann@example.org" }, { "BusinessPhones", "+4312345" },
            });

            Assert.Equal("Lee", ((ContactRequest)run["OutputContact"]).Surname);
            Assert.Equal("POST /api/v1.0/me/contacts", Call().Method + " " + Call().Path);
            Assert.Contains("\"BusinessPhones\":[\"+4312345\"]", Call().Body);
            Assert.Contains("\"EmailAddresses\":[{\"Address\":\"ann@example.org\",\"Name\":\"\"}]", Call().Body);
        }

        [Fact]
        public void CreateEvent_posts_the_event_with_its_attendee_and_UTC_times()
        {
            Answer(201, "{\"Id\":\"e1\",\"Subject\":\"Review\",\"Start\":\"2026-03-02T09:00:00Z\",\"End\":\"2026-03-02T10:00:00Z\",\"Body\":{\"Content\":\"<b>agenda</b>\"}}");
            var run = Workflow.Run(new CreateEvent(), new Dictionary<string, object>
            {
                { "connection", Connect() }, { "Subject", "Review" }, { "Content", "agenda" }, { "Start", "02/03/2026 09:00:00" }, { "End", "02/03/2026 10:00:00" },
                { "EmailAddress", "bob@example.org" }, { "OrganizerName", "Bob" },
            });

            Assert.Equal("e1", ((Events)run["OutputEvent"]).Id);
            Assert.Equal("POST /api/v1.0/me/events", Call().Method + " " + Call().Path);
            Assert.Contains("\"Start\":\"2026-03-02T09:00:00Z\"", Call().Body);
            Assert.Contains("\"Attendees\":[{\"EmailAddress\":{\"Address\":\"bob@example.org\",\"Name\":\"Bob\"},\"Type\":\"Required\"}]", Call().Body);
        }

        [Fact]
        public void DeleteCalendar_deletes_the_calendar_by_id_and_reports_a_refusal()
        {
            Answer(204, "");
            var inputs = new Dictionary<string, object> { { "connection", Connect() }, { "CalendarInput", new CalendarValue { Id = "cal-1" } } };
            var run = Workflow.Run(new DeleteCalendar(), inputs);

            Assert.True((bool)run["OutputStatus"]);
            Assert.Equal("DELETE /api/v1.0/me/calendars/cal-1", Call().Method + " " + Call().Path);

            Answer(404, "{\"error\":{\"code\":\"ErrorItemNotFound\"}}");
            Assert.Contains("(404) Reply", Assert.Throws<Exception>(() => Workflow.Run(new DeleteCalendar { StopOnError = "Yes" }, inputs)).Message);
        }
    }
}

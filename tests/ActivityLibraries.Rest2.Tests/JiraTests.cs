using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.JIRA.Activities;
using Xunit;
using static RALVIDOR.Flowster.ActivityLibrary.JIRA.Classes.JIRA;

namespace ActivityLibraries.Rest2.Tests
{
    /// <summary>111, JIRA activities against a local service answering as JIRA's REST API (v2).</summary>
    public class JiraTests
    {
        private static Dictionary<string, object> Inputs(Service service, params object[] pairs)
        {
            var inputs = new Dictionary<string, object> { { "Session", new JIRAConnection(service.Url + "rest/api/2/", "ann", "pw1") } };
            for (int i = 0; i < pairs.Length; i += 2)
                inputs.Add((string)pairs[i], pairs[i + 1]);
            return inputs;
        }

        [Fact]
        public void AddComment_posts_the_body_with_basic_credentials()
        {
            using (var service = new Service().On("POST /rest/api/2/issue/DEMO-1/comment", 201, "{\"id\":\"100\"}"))
            {
                Workflow.Run(new AddComment(), Inputs(service, "IssueKeyOrId", "DEMO-1", "JiraComment", "Looks good"));

                var post = service.Last("POST");
                Assert.Equal("{\"body\":\"Looks good\"}", post.Body);
                Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("ann:pw1")), post.Headers["Authorization"]);
                Assert.Equal("opt-in", post.Headers["X-ExperimentalApi"]);
            }
        }

        [Fact]
        public void GetIssueById_returns_the_issue_fields()
        {
            using (var service = new Service().On("GET /rest/api/2/issue/DEMO-2", 200,
                "{\"id\":\"10002\",\"key\":\"DEMO-2\",\"fields\":{\"summary\":\"Disk full\",\"issuetype\":{\"name\":\"Bug\"},\"status\":{\"name\":\"Open\"},\"assignee\":{\"name\":\"bob\",\"displayName\":\"Bob\",\"emailAddress\":\"bob@example.org\"},\"fixVersions\":[{\"name\":\"1.0\"}],\"components\":[],\"versions\":[],\"description\":null,\"duedate\":null,\"environment\":null}}"))
            {
                var run = Workflow.Run(new GetIssueById(), Inputs(service, "SpecifiedIssue", "DEMO-2"));

                var output = string.Join("\n", (IEnumerable<string>)run["Output"]);
                Assert.Contains("10002", output);
                Assert.Contains("Disk full", output);
                Assert.Contains("bob@example.org", output);
            }
        }

        [Fact]
        public void GetIssues_searches_with_the_jql_filters()
        {
            using (var service = new Service().On("POST /rest/api/2/search/", 200,
                "{\"issues\":[{\"id\":\"10003\",\"key\":\"DEMO-3\",\"fields\":{\"summary\":\"Printer\"}}]}"))
            {
                var run = Workflow.Run(new GetIssues(), Inputs(service, "SpecifiedProject", "DEMO", "SpecifiedAssignee", "bob", "MaxResults", 5));

                var body = service.Last("POST").Body;
                Assert.Contains("\"jql\":\"project=DEMO&assignee=bob\"", body);
                Assert.Contains("\"maxResults\":5", body);
                Assert.Contains("DEMO-3", string.Join("\n", ((IEnumerable<Collection<string>>)run["Output"]).SelectMany(x => x)));
            }
        }

        [Fact]
        public void Projects_and_users_are_listed()
        {
            using (var service = new Service()
                .On("GET /rest/api/2/project/", 200, "[{\"id\":\"10000\",\"key\":\"DEMO\",\"name\":\"Demo\"}]")
                .On("GET /rest/api/2/user/?username=bob", 200, "{\"key\":\"bob\",\"name\":\"bob\",\"displayName\":\"Bob\",\"emailAddress\":\"bob@example.org\",\"timeZone\":\"UTC\",\"active\":true,\"groups\":{\"items\":[{\"name\":\"jira-users\"},{\"name\":\"admins\"}]}}")
                .On("GET /rest/api/2/user/search?username=b", 200, "[{\"key\":\"bob\",\"name\":\"bob\",\"active\":false}]"))
            {
                var projects = Workflow.Run(new GetProjects(), Inputs(service));
                Assert.Equal(new[] { "Name:Demo", "Id:10000", "Key:DEMO" }, ((IEnumerable<Collection<string>>)projects["Output"]).First().Take(3));

                var user = (IEnumerable<string>)Workflow.Run(new GetUser(), Inputs(service, "Username", "bob"))["Output"];
                Assert.Contains("EmailAddress:bob@example.org", user);
                Assert.Contains(user, s => s.Contains("jira-users,admins"));

                var users = (IEnumerable<Collection<string>>)Workflow.Run(new ListUsers(), Inputs(service, "Filter", "b"))["Output"];
                Assert.Equal("Active:False", users.Single()[5]);
            }
        }

        [Fact]
        public void DeleteIssue_sends_delete_and_an_unknown_issue_is_reported_not_found()
        {
            using (var service = new Service().On("DELETE /rest/api/2/issue/DEMO-4", 204, ""))
            {
                Workflow.Run(new DeleteIssue(), Inputs(service, "SpecifiedIssue", "DEMO-4"));
                Assert.Equal("/rest/api/2/issue/DEMO-4", service.Last("DELETE").Path);

                var missing = Workflow.Run(new GetIssueById(), Inputs(service, "SpecifiedIssue", "NOPE-1"));
                Assert.Empty((IEnumerable<string>)missing["Output"]);
                Assert.Contains("No issue could be found", missing.Tracked(""));
            }
        }

        [Fact]
        public void A_bearer_connection_sends_the_token_and_GetUser_needs_a_name()
        {
            using (var service = new Service().On("GET /rest/api/2/project/", 200, "[]"))
            {
                var inputs = Inputs(service);
                inputs["Session"] = new JIRAConnection(service.Url + "rest/api/2/", "", "tok9");
                Workflow.Run(new GetProjects(), inputs);
                Assert.Equal("Bearer tok9", service.Last("GET").Headers["Authorization"]);

                var error = Assert.ThrowsAny<Exception>(() => Workflow.Run(new GetUser { StopOnError = "Yes" }, Inputs(service)));
                Assert.Contains("Please specify a valid username or user key", error.ToString());
            }
        }
        [Fact]
        public void ResolveIssue_and_TransitionIssue_post_the_transition()
        {
            using (var service = new Service()
                .On("POST /rest/api/2/issue/DEMO-5/transitions", 204, "")
                .On("GET /rest/api/2/issue/DEMO-6/transitions", 200, "{\"transitions\":[{\"id\":\"11\",\"name\":\"Start\"},{\"id\":\"31\",\"name\":\"Done\"}]}")
                .On("POST /rest/api/2/issue/DEMO-6/transitions", 204, ""))
            {
                Workflow.Run(new ResolveIssue { Resolution = "Won't Fix" }, Inputs(service, "SpecifiedIssue", "DEMO-5"));
                Assert.Equal("{\"fields\":{\"resolution\":{\"name\":\"Won't Fix\"}},\"transition\":{\"id\":\"2\"}}", service.Last("POST").Body);

                Workflow.Run(new TransitionIssue(), Inputs(service, "SpecifiedIssue", "DEMO-6", "Resolution", "done"));
                Assert.Equal("{\"transition\":{\"id\":\"31\"}}", service.Last("POST").Body);

                var error = Assert.ThrowsAny<Exception>(() => Workflow.Run(new TransitionIssue { StopOnError = "Yes" }, Inputs(service, "SpecifiedIssue", "DEMO-6", "Resolution", "Reopen")));
                Assert.Contains("Could not find the transition ID", error.ToString());
            }
        }

        [Fact]
        public void Users_are_created_edited_and_deleted()
        {
            using (var service = new Service()
                .On("POST /rest/api/2/user/", 201, "{\"key\":\"carl\",\"name\":\"carl\"}")
                .On("PUT /rest/api/2/user/?username=carl", 200, "{}")
                .On("DELETE /rest/api/2/user/?username=carl", 204, ""))
            {
                var created = Workflow.Run(new CreateUser { Password = Service.Secret("init1") }, Inputs(service, "Username", "carl", "EmailAddress", "carl@example.org", "UserDisplayName", "Carl"));
                Assert.Equal("carl", created["OutputKey"]);
                Assert.Equal("{\"name\":\"carl\",\"displayName\":\"Carl\",\"emailAddress\":\"carl@example.org\",\"password\":\"init1\"}", service.Last("POST").Body);

                var edited = Workflow.Run(new EditUser(), Inputs(service, "ExistingUsername", "carl", "UserDisplayName", "Carl B"));
                Assert.True((bool)edited["Output"]);
                Assert.Equal("{\"displayName\":\"Carl B\"}", service.Last("PUT").Body);

                Assert.True((bool)Workflow.Run(new DeleteUser(), Inputs(service, "Username", "carl"))["Output"]);
                Assert.False((bool)Workflow.Run(new DeleteUser { StopOnError = "No" }, Inputs(service, "Username", "nobody"))["Output"]);
            }
        }
        [Fact]
        public void CreateIssue_V3_reads_the_create_metadata_and_posts_the_fields()
        {
            const string meta = "{\"projects\":[{\"issuetypes\":[{\"fields\":{\"summary\":{\"required\":true,\"name\":\"Summary\",\"schema\":{\"type\":\"string\"}},"
                + "\"customfield_1\":{\"required\":true,\"name\":\"Team\",\"schema\":{\"type\":\"string\"}}}}]}]}";
            using (var service = new Service()
                .On("GET /rest/api/2/issue/createmeta?projectKeys=DEMO", 200, meta)
                .On("POST /rest/api/2/issue/", 201, "{\"id\":\"10010\",\"key\":\"DEMO-10\"}"))
            {
                var missing = Assert.ThrowsAny<Exception>(() => Workflow.Run(new CreateIssue_V3 { StopOnError = "Yes" },
                    Inputs(service, "SpecifiedProject", "DEMO", "IssueTypeName", "Bug", "SpecifiedSummary", "Disk full")));
                Assert.Contains("Name: Team", missing.ToString());
                Assert.Null(service.Last("POST"));

                var activity = new CreateIssue_V3();
                activity.parametersCollection.Add(new RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.NameValuePair { Name = "customfield_1", Value = "Ops" });
                var run = Workflow.Run(activity, Inputs(service, "SpecifiedProject", "DEMO", "IssueTypeName", "Bug", "SpecifiedSummary", "Disk full"));
                Assert.Equal("DEMO-10", run["OutputKey"]);
                var body = service.Last("POST").Body;
                Assert.Contains("\"project\":{\"key\":\"DEMO\"}", body);
                Assert.Contains("\"summary\":\"Disk full\"", body);
                Assert.Contains("\"customfield_1\":\"Ops\"", body);
            }
        }
        [Fact]
        public void Service_desk_approval_is_found_and_approved()
        {
            using (var service = new Service()
                .On("GET /rest/servicedeskapi/request/SD-1/approval", 200, "{\"values\":[{\"id\":\"3\",\"name\":\"Manager\",\"finalDecision\":\"approved\"},{\"id\":\"4\",\"name\":\"CAB\",\"finalDecision\":\"pending\"}]}")
                .On("GET /rest/servicedeskapi/request/SD-1/approval/4", 200, "{\"id\":\"4\",\"finalDecision\":\"pending\",\"canAnswerApproval\":true}")
                .On("POST /rest/servicedeskapi/request/SD-1/approval/4", 200, "{\"id\":\"4\",\"finalDecision\":\"approved\"}"))
            {
                var session = new JIRAConnection(service.Url + "rest/api/latest/", "ann", "pw1");
                var found = Workflow.Run(new GetApproval(), new Dictionary<string, object> { { "Session", session }, { "SpecifiedIssue", "SD-1" }, { "Name", "CAB" } });
                Assert.Equal(4, found["ApprovalId"]);

                Workflow.Run(new Approve(), new Dictionary<string, object> { { "Session", session }, { "SpecifiedIssue", "SD-1" }, { "ApprovalId", 4 } });
                Assert.Equal("{\"decision\":\"approve\"}", service.Last("POST").Body);
            }
        }
    }
}

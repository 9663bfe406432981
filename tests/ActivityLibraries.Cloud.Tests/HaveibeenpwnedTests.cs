using System.Collections.Generic;
using System.Linq;
using ActivityLibraries.Rest.Tests;
using RALVIDOR.Flowster.ActivityLibrary.Haveibeenpwned.Activities;
using Xunit;

namespace ActivityLibraries.Cloud.Tests
{
    /// <summary>
    /// 026, Have I Been Pwned: haveibeenpwned.com and api.pwnedpasswords.com (fixed in the code)
    /// answered locally. Secrets are encrypted as the Designer's password dialog encrypts them.
    /// </summary>
    public class HaveibeenpwnedTests : IClassFixture<MicrosoftCloud>
    {
        private readonly MicrosoftCloud cloud;

        public HaveibeenpwnedTests(MicrosoftCloud cloud)
        {
            this.cloud = cloud;
            cloud.Clear();
        }

        private Received Call() => cloud.Calls.Single();

        [Fact]
        public void PasswordCheck_sends_only_the_hash_prefix_and_counts_the_matching_suffix()
        {
            // SHA-1 of "password" is 5BAA61E4C9B93F3F0682250B6CF8331B7EE68FD8.
            cloud.Reply = r => RestService.Reply(200, "0018A45C4D1DEF81644B54AB7F969B88D65:1\r\n1E4C9B93F3F0682250B6CF8331B7EE68FD8:3861493\r\n");
            var run = Workflow.Run(new HibpPasswordCheck { Password = RestService.Secret("password"), TrackOutputs = "Yes" });

            Assert.Equal("GET /range/5BAA6", Call().Method + " " + Call().Path);
            Assert.Equal("api.pwnedpasswords.com", Call().Headers["Host"]);
            Assert.Equal(3861493, run["PwnedCount"]);
            Assert.True((bool)run["Success"]);
            Assert.Equal("3861493", run.Tracked("Pwned Count").Single());
        }

        [Fact]
        public void EmailCheck_returns_the_breaches_with_the_api_key_and_none_when_not_found()
        {
            cloud.Reply = r => RestService.Reply(200, "[{\"Name\":\"Adobe\"}]");
            var inputs = new Dictionary<string, object> { { "Email", "ann@example.com" } };
            var run = Workflow.Run(new HibpEmailCheck { ApiKey = RestService.Secret("key-1") }, inputs);

            Assert.Equal("GET /api/v3/breachedaccount/ann@example.com?truncateResponse=true", Call().Method + " " + Call().Path + Call().Query);
            Assert.Equal("haveibeenpwned.com", Call().Headers["Host"]);
            Assert.Equal("key-1", Call().Headers["hibp-api-key"]);
            Assert.Equal("[{\"Name\":\"Adobe\"}]", run["Breaches"]);
            Assert.True((bool)run["Success"]);

            cloud.Reply = r => RestService.Reply(404, "");
            run = Workflow.Run(new HibpEmailCheck { ApiKey = RestService.Secret("key-1") }, inputs);
            Assert.Equal("", run["Breaches"]);
            Assert.True((bool)run["Success"]);
        }

        [Fact]
        public void DomainCheck_asks_for_the_domain_and_reports_a_refusal_or_a_missing_domain_as_failed()
        {
            cloud.Reply = r => RestService.Reply(200, "[{\"Name\":\"Adobe\",\"Domain\":\"example.com\"}]");
            var run = Workflow.Run(new HibpDomainCheck { ApiKey = RestService.Secret("key-1") }, new Dictionary<string, object> { { "Domain", "example.com" } });
            Assert.Equal("GET /api/v3/breaches?domain=example.com", Call().Method + " " + Call().Path + Call().Query);
            Assert.Equal("[{\"Name\":\"Adobe\",\"Domain\":\"example.com\"}]", run["Breaches"]);

            cloud.Clear();
            cloud.Reply = r => RestService.Reply(401, "");
            run = Workflow.Run(new HibpDomainCheck { ApiKey = RestService.Secret("bad"), StopOnError = "No" }, new Dictionary<string, object> { { "Domain", "example.com" } });
            Assert.False((bool)run["Success"]);
            Assert.Contains("HIBP API error: Unauthorized", run.AllTracked);

            cloud.Clear();
            run = Workflow.Run(new HibpDomainCheck { ApiKey = RestService.Secret("key-1"), StopOnError = "No" }, new Dictionary<string, object> { { "Domain", " " } });
            Assert.False((bool)run["Success"]);
            Assert.Contains("Domain is required", run.AllTracked);
            Assert.Empty(cloud.Calls);
        }
    }
}

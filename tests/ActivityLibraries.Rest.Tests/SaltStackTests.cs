using System;
using System.Collections.Generic;
using RALVIDOR.Flowster.ActivityLibrary.SaltStack.Activities;
using Xunit;

namespace ActivityLibraries.Rest.Tests
{
    /// <summary>050, SaltStack activities against a local salt-api (rest_cherrypy).</summary>
    public class SaltStackTests
    {
        private static Tuple<int, string> Answer(Received r)
        {
            if (r.Path == "/login")
                return RestService.Reply(200, "{\"return\":[{\"token\":\"6d1b722e\",\"expire\":1700000000.0,\"user\":\"salt\",\"eauth\":\"pam\",\"perms\":[\".*\"]}]}");
            return RestService.Reply(202, "return:\n- jid: '20231114000000000000'\n  minions:\n  - web1\n");
        }

        private static object Connect(RestService salt)
        {
            var run = Workflow.Run(new ConnectToSaltStackHost { Password = RestService.Secret("pw") },
                new Dictionary<string, object> { { "HostUrl", salt.Url + "/login" }, { "Username", "salt" } });
            return run["Output"];
        }

        [Fact]
        public void ConnectToSaltStackHost_signs_in_with_pam_and_keeps_the_token()
        {
            using (var salt = new RestService(Answer))
            {
                Assert.NotNull(Connect(salt));
                Assert.Equal("POST", salt.Last.Method);
                Assert.Equal("username=salt&password=pw&eauth=pam", salt.Last.Body);
            }
        }

        [Fact]
        public void ExecuteSaltStackCommand_starts_the_function_on_the_minions_with_the_token()
        {
            using (var salt = new RestService(Answer))
            {
                var run = Workflow.Run(new ExecuteSaltStackCommand { Password = RestService.Secret("pw") }, new Dictionary<string, object>
                {
                    { "InputConnection", Connect(salt) }, { "Username", "salt" }, { "Hostname", "web*" }, { "SaltFunction", "cmd.run" }, { "SaltArguments", "uptime" },
                });

                Assert.Contains("minions:\n  - web1", (string)run["Output"]);
                Assert.Equal("POST /minions", salt.Last.Method + " " + salt.Last.Path);
                Assert.Equal("6d1b722e", salt.Last.Headers["X-Auth-Token"]);
                Assert.Equal("fun=cmd.run&tgt=web*&client=local&arg=uptime", salt.Last.Body);
            }
        }

        [Fact]
        public void DisconnectFromSaltStackServer_drops_the_connection()
        {
            using (var salt = new RestService(Answer))
            {
                var run = Workflow.Run(new DisconnectFromSaltStackServer { TrackOutputs = "Yes" }, new Dictionary<string, object> { { "Connection", Connect(salt) } });
                Assert.Contains("Disconnected", run.AllTracked);
            }
        }

        [Fact]
        public void A_refused_login_fails_the_step_unless_StopOnError_is_No()
        {
            using (var salt = new RestService(r => RestService.Reply(401, "{\"status\":401,\"return\":\"Could not authenticate using provided credentials\"}")))
            {
                var inputs = new Dictionary<string, object> { { "HostUrl", salt.Url + "/login" }, { "Username", "salt" } };
                var error = Assert.Throws<Exception>(() => Workflow.Run(new ConnectToSaltStackHost { Password = RestService.Secret("bad") }, inputs));
                Assert.Contains("An error occured trying to get the access token", error.Message);

                var run = Workflow.Run(new ConnectToSaltStackHost { Password = RestService.Secret("bad"), StopOnError = "No" }, inputs);
                Assert.False(run.Outputs.ContainsKey("Output") && run["Output"] != null);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using RALVIDOR.Flowster.ActivityLibrary.StillerAlarm;
using Xunit;

namespace ActivityLibraries.Rest.Tests
{
    /// <summary>005, Stille Alarm activities against a local customer API.</summary>
    public class StillerAlarmTests
    {
        private static Dictionary<string, object> Inputs(RestService api)
        {
            return new Dictionary<string, object> { { "ApiBaseUrl", api.Url + "/" }, { "AlarmDefinitionId", 7 }, { "DeviceName", "door-1" } };
        }

        [Fact]
        public void TriggerAlarm_posts_the_alarm_with_the_bearer_token()
        {
            using (var api = new RestService(r => RestService.Reply(200, "{\"alarmId\":42}")))
            {
                var run = Workflow.Run(new TriggerAlarm { AuthToken = RestService.Secret("tok") }, Inputs(api));

                Assert.Equal("Success", run["Status"]);
                Assert.Equal("{\"alarmId\":42}", run["Response"]);
                Assert.Equal("POST /api/AlarmsCustomerApi/TriggerAlarm", api.Last.Method + " " + api.Last.Path);
                Assert.Equal("Bearer tok", api.Last.Headers["Authorization"]);
                Assert.Equal("{\"AlarmdefinitionId\":7,\"DeviceName\":\"door-1\",\"Username\":null}", api.Last.Body);
            }
        }

        [Fact]
        public void ClearAlarm_posts_to_the_clear_endpoint()
        {
            using (var api = new RestService(r => RestService.Reply(200, "true")))
            {
                var run = Workflow.Run(new ClearAlarm { AuthToken = RestService.Secret("tok") }, Inputs(api));

                Assert.Equal("Success", run["Status"]);
                Assert.Equal("POST /api/AlarmsCustomerApi/ClearAlarm", api.Last.Method + " " + api.Last.Path);
            }
        }

        [Fact]
        public void An_error_status_fails_the_step_with_the_reply()
        {
            using (var api = new RestService(r => RestService.Reply(401, "invalid token")))
            {
                var error = Assert.ThrowsAny<Exception>(() => Workflow.Run(new TriggerAlarm { AuthToken = RestService.Secret("bad") }, Inputs(api)));
                Assert.Contains("API request failed with status Unauthorized: invalid token", error.ToString());
            }
        }
    }
}

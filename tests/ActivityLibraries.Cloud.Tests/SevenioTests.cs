using System.Collections.Generic;
using System.Linq;
using ActivityLibraries.Rest.Tests;
using RALVIDOR.Flowster.ActivityLibrary.Sevenio.Activities;
using Xunit;

namespace ActivityLibraries.Cloud.Tests
{
    /// <summary>
    /// 054, seven.io activities against the seven.io gateway (gateway.seven.io, fixed in the code)
    /// answered locally; the API key travels in the form as "p".
    /// </summary>
    public class SevenioTests : IClassFixture<MicrosoftCloud>
    {
        private readonly MicrosoftCloud cloud;

        public SevenioTests(MicrosoftCloud cloud)
        {
            this.cloud = cloud;
            cloud.Clear();
        }

        private Received Call() => cloud.Calls.Single();

        [Fact]
        public void SendSms_posts_the_message_form_and_reports_a_refusal_as_failed()
        {
            cloud.Reply = r => RestService.Reply(200, "100");
            var inputs = new Dictionary<string, object> { { "To", "+491701234567" }, { "Text", "Backup done" }, { "From", "Flowster" }, { "Flash", true } };
            var run = Workflow.Run(new SendSms { ApiKey = RestService.Secret("key-1") }, inputs);

            Assert.Equal("Success", run["Status"]);
            Assert.Equal("100", run["Response"]);
            Assert.Equal("POST /api/sms", Call().Method + " " + Call().Path);
            Assert.Equal("gateway.seven.io", Call().Headers["Host"]);
            Assert.Equal("to=%2B491701234567&text=Backup+done&p=key-1&from=Flowster&flash=1", Call().Body);

            cloud.Reply = r => RestService.Reply(401, "900");
            run = Workflow.Run(new SendSms { ApiKey = RestService.Secret("bad") }, inputs);
            Assert.Equal("Failed", run["Status"]);
            Assert.Equal("900", run["Response"]);
        }

        [Fact]
        public void SendRcs_posts_the_configured_message()
        {
            cloud.Reply = r => RestService.Reply(200, "{\"success\":\"100\"}");
            string config = RestService.Secret("{\"MessageType\":\"simple\",\"To\":\"+491701234567\",\"Text\":\"Hello\",\"From\":\"\",\"Media\":\"\",\"Delay\":\"\"}");
            var run = Workflow.Run(new SendRcs { ApiKey = RestService.Secret("key-1"), Config = config });

            Assert.Equal("Success", run["Status"]);
            Assert.Equal("POST /api/rcs", Call().Method + " " + Call().Path);
            Assert.Equal("to=%2B491701234567&p=key-1&text=Hello", Call().Body);
        }

        [Fact]
        public void MakeVoiceCall_posts_the_call_with_its_ring_time()
        {
            cloud.Reply = r => RestService.Reply(200, "{\"success\":\"100\",\"total_price\":0.045,\"messages\":[{\"id\":\"7\"}]}");
            var run = Workflow.Run(new MakeVoiceCall(), new Dictionary<string, object>
            {
                { "ApiKeyBinding", RestService.Secret("key-1") }, { "To", "+491701234567" }, { "Text", "Server down" }, { "Ringtime", 20 },
            });

            Assert.Equal("Success", run["Status"]);
            Assert.Equal("POST /api/voice", Call().Method + " " + Call().Path);
            Assert.Equal("to=%2B491701234567&text=Server+down&p=key-1&ringtime=20", Call().Body);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using RALVIDOR.Flowster.ActivityLibrary.MQTT.Activities;
using RALVIDOR.Flowster.ActivityLibrary.MQTT.Classes;
using Xunit;

namespace ActivityLibraries.Data.Tests
{
    /// <summary>022, MQTT activities against the local Mosquitto broker; messages are published with mosquitto_pub.</summary>
    public class MqttTests
    {
        private static MqttConnection Connect()
        {
            var run = Workflow.Run(new MqttConnect { Server = "127.0.0.1", Port = Servers.MqttPort, ClientId = Servers.NewName("flowster-") });
            Assert.True((bool)run["Success"]);
            return (MqttConnection)run["Connection"];
        }

        // Retained, so the broker hands it to a subscription made afterwards.
        private static void Publish(string topic, string payload, int qos = 0)
        {
            var process = Process.Start(new ProcessStartInfo("mosquitto_pub", $"-h 127.0.0.1 -p {Servers.MqttPort} -r -q {qos} -t {topic} -m '{payload}'") { UseShellExecute = false });
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
        }

        private static Dictionary<string, object> With(MqttConnection connection)
        {
            return new Dictionary<string, object> { { "Connection", connection } };
        }

        [Fact]
        public void Connect_and_Subscribe_receive_the_messages_of_the_topic_as_json()
        {
            string topic = Servers.NewName("flowster/test/");
            Publish(topic + "/a", "{\"t\":21}", 1);
            Publish(topic + "/b", "hello", 1);
            using (MqttConnection connection = Connect())
            {
                Assert.True(connection.IsConnected);
                var run = Workflow.Run(new MqttSubscribe { Topic = topic + "/#", QualityOfService = "AtLeastOnce", MaxMessages = 2, TimeoutSeconds = 10 }, With(connection));

                Assert.True((bool)run["Success"]);
                Assert.Equal(2, run["MessageCount"]);
                string messages = (string)run["Messages"];
                Assert.Contains("{\"Topic\":\"" + topic + "/a\",\"Payload\":{\"t\":21}}", messages);
                Assert.Contains("{\"Topic\":\"" + topic + "/b\",\"Payload\":\"hello\"}", messages);
            }
        }

        [Fact]
        public void Subscribe_without_messages_ends_at_the_timeout_with_none()
        {
            using (MqttConnection connection = Connect())
            {
                var run = Workflow.Run(new MqttSubscribe { Topic = Servers.NewName("flowster/empty/"), TimeoutSeconds = 1 }, With(connection));

                Assert.Equal(0, run["MessageCount"]);
                Assert.Equal("[]", run["Messages"]);
            }
        }

        [Fact]
        public void Errors_the_activities_check_themselves()
        {
            var noServer = Assert.ThrowsAny<Exception>(() => Workflow.Run(new MqttConnect { Server = " ", Port = Servers.MqttPort }));
            Assert.Contains("Server address is required", noServer.Message);

            var refused = Workflow.Run(new MqttConnect { Server = "127.0.0.1", Port = 1, StopOnError = "No" });
            Assert.False((bool)refused["Success"]);
            Assert.Contains("MQTT connection failed", refused.AllTracked);

            var noConnection = Assert.ThrowsAny<Exception>(() => Workflow.Run(new MqttSubscribe { Topic = "x" }, With(null)));
            Assert.Contains("MQTT connection is required", noConnection.Message);

            MqttConnection closed = Connect();
            closed.Dispose();
            var notConnected = Workflow.Run(new MqttSubscribe { Topic = "x", StopOnError = "No" }, With(closed));
            Assert.False((bool)notConnected["Success"]);
            Assert.Contains("MQTT connection is not established", notConnected.AllTracked);
        }
    }
}

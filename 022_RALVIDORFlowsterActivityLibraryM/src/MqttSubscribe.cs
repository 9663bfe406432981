/*
 * Subscribes to a topic on a connection produced by MQTT Connect, collects incoming messages for a
 * limited time or up to a limited count, and returns them as a JSON array string. Execute
 * validates the inputs and maps the QoS name to a number. It then calls
 * SubscribeAndReceiveMessages, which subscribes, polls the connection in short receive waits and
 * returns parallel topic and payload arrays. Execute turns each payload into parsed JSON where
 * possible and serializes all of them into Messages. Any failure leaves Success false,
 * MessageCount 0 and Messages "[]".
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using System.Runtime.Remoting.Contexts;
using System.Data.SqlTypes;
using System.Windows.Documents;
using System.Drawing.Design;
using System.Activities.Presentation.PropertyEditing;
using System.Web.UI;
using System.Net.Http;
using System.Net.Mail;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.MQTT.Designers;
using RALVIDOR.Flowster.ActivityLibrary.MQTT.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ActivityLibrary.MQTT.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.mqtt-transparent.png")]

    [DisplayName("MQTT Subscribe")]
    [CustomDescription("Subscribes to an MQTT topic and receives messages")]
    [ActivityTreePath("Flowster Solutions/Communication/MQTT")]
    [ShowInToolbox(true)]

    [Designer(typeof(MqttSubscribeDesigner))]
    public sealed class MqttSubscribe : RALVIDORActivityBase
    {
        /// <summary>
        /// By default the activity waits up to 30 seconds for a single message at QoS 0.
        /// </summary>
        public MqttSubscribe()
        {
            QualityOfService = "AtMostOnce";
            TimeoutSeconds = 30;
            MaxMessages = 1;
        }

        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("MQTT Connection")]
        [Description("MQTT connection from MQTT Connect activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<MqttConnection> Connection { get; set; }

        [RequiredArgument]
        [Category("Subscription")]
        [DisplayName("Topic")]
        [Description("MQTT topic to subscribe to (supports wildcards: + for single level, # for multi-level)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Topic { get; set; }

        [Category("Subscription")]
        [DisplayName("Quality of Service")]
        [Description("MQTT Quality of Service level (AtMostOnce, AtLeastOnce, ExactlyOnce)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> QualityOfService { get; set; }

        [Category("Subscription")]
        [DisplayName("Timeout (seconds)")]
        [Description("Maximum time to wait for messages")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> TimeoutSeconds { get; set; }

        /// <summary>
        /// Only a value above zero limits the count. Zero or a negative value means collection
        /// stops only when TimeoutSeconds runs out.
        /// </summary>
        [Category("Subscription")]
        [DisplayName("Max Messages")]
        [Description("Maximum number of messages to receive (0 = unlimited, will timeout after specified seconds)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> MaxMessages { get; set; }

        [Category("Output")]
        [DisplayName("Messages")]
        [Description("Received messages as a JSON string. Each message is an object with 'Topic' and 'Payload' properties.")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Messages { get; set; }

        [Category("Output")]
        [DisplayName("Message Count")]
        [Description("Number of messages received")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> MessageCount { get; set; }

        [Category("Output")]
        [DisplayName("Success")]
        [Description("True if subscription was successful")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        /// <summary>
        /// The activity does nothing at all unless Enabled is "Yes". A connection that exists but
        /// is not connected is rejected before any subscribe is attempted.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var connection = Connection.Get(context);
                    var topic = Topic.Get(context);
                    var qosString = QualityOfService.Get(context);
                    var timeoutSeconds = TimeoutSeconds.Get(context);
                    var maxMessages = MaxMessages.Get(context);

                    if (connection == null)
                    {
                        throw new ArgumentException("MQTT connection is required");
                    }

                    if (!connection.IsConnected)
                    {
                        throw new InvalidOperationException("MQTT connection is not established");
                    }

                    if (string.IsNullOrWhiteSpace(topic))
                    {
                        throw new ArgumentException("Topic is required");
                    }

                    // Validate topic
                    if (!IsValidSubscriptionTopic(topic))
                    {
                        // The validator checks only for blank input and a 65535-character limit,
                        // so wildcard and multi-level topics pass through unchanged.
                        throw new ArgumentException($"Invalid topic format");
                    }

                    // Convert QoS string to integer
                    int qos;
                    // The QoS text must match exactly. For example, "AtLeastOnce" gives 1, while
                    // "atleastonce", null or any unknown value falls back to 0.
                    switch (qosString)
                    {
                        case "AtMostOnce":
                            qos = 0;
                            break;
                        case "AtLeastOnce":
                            qos = 1;
                            break;
                        case "ExactlyOnce":
                            qos = 2;
                            break;
                        default:
                            qos = 0;
                            break;
                    }

                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Subscribing to MQTT topic", $"Topic: {topic}, QoS: {qos}, Timeout: {timeoutSeconds}s, MaxMessages: {maxMessages}", context);

                    // The call returns normally even when receiving failed partway, because
                    // SubscribeAndReceiveMessages catches its own exceptions and returns whatever
                    // it had collected.
                    var result = SubscribeAndReceiveMessages(connection, topic, qos, timeoutSeconds, maxMessages, context);

                    // Build JSON array where each item has Topic and Payload properties
                    var messagesArray = new List<object>();
                    
                    // The topics and payloads arrays are filled together, so index i in each
                    // refers to the same message.
                    for (int i = 0; i < result.messageCount; i++)
                    {
                        // Try to deserialize payload as JSON, if it fails, use as string
                        object payloadObj;
                        string payloadStr = result.payloads[i];
                        try
                        {
                            // A payload that parses as JSON is embedded as structured JSON. For
                            // example, {"t":21} stays an object and 42 becomes a number. Text such
                            // as hello throws JsonException and is kept as a quoted string.
                            payloadObj = Newtonsoft.Json.JsonConvert.DeserializeObject(payloadStr);
                        }
                        catch (Newtonsoft.Json.JsonException)
                        {
                            // Not valid JSON, keep as string
                            payloadObj = payloadStr;
                        }
                        
                        // The anonymous type's property names become the JSON keys Topic and
                        // Payload that downstream steps read.
                        var messageObject = new
                        {
                            Topic = result.topics[i],
                            Payload = payloadObj
                        };
                        messagesArray.Add(messageObject);
                    }

                    // Serialize to JSON string
                    var settings = new JsonSerializerSettings
                    {
                       // Use StringEscapeHandling.Default to preserve Unicode characters
                       // This ensures special characters are stored as-is, not as escape sequences
                       StringEscapeHandling = Newtonsoft.Json.StringEscapeHandling.Default
                    };
                    // For example, one message on a/b with payload {"t":21} yields
                    // [{"Topic":"a/b","Payload":{"t":21}}].
                    string messagesJson = Newtonsoft.Json.JsonConvert.SerializeObject(messagesArray, settings);

                    // Success is true even when zero messages arrived before the timeout. In that
                    // case Messages is "[]" and MessageCount is 0.
                    Messages.Set(context, messagesJson);
                    MessageCount.Set(context, result.messageCount);
                    Success.Set(context, true);

                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("MQTT Subscribe", $"Received {result.messageCount} messages", context);
                        // The tracked copy is serialized with default settings, not with the
                        // settings object above.
                        TrackData("MQTT Subscribe", Newtonsoft.Json.JsonConvert.SerializeObject(messagesArray), context);
                    }
                }
                catch (Exception ex)
                {
                    // These fallback values mean downstream steps always get a parseable empty
                    // array and a zero count after a failure.
                    Success.Set(context, false);
                    MessageCount.Set(context, 0);
                    Messages.Set(context, "[]");
                    
                    string errorMessage = "MQTT subscribe failed: " + ex.Message;
                    if (ex.InnerException != null)
                    {
                        errorMessage += "\nAdditional info: " + ex.InnerException.Message;
                    }
                    
                    TrackData("Error", errorMessage, context);
                    
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true for any non-blank topic of at most 65535 characters. It does not inspect
        /// wildcard placement or level separators.
        /// </summary>
        private bool IsValidSubscriptionTopic(string topic)
        {
            if (string.IsNullOrWhiteSpace(topic))
                return false;

            // Maximum length 65535 characters
            return topic.Length <= 65535;
        }

        /// <summary>
        /// Subscribes and then polls the connection until the time window ends or the message cap
        /// is reached. The returned count is taken from the topics list, so it always matches the
        /// array lengths.
        /// </summary>
        private (string[] topics, string[] payloads, int messageCount) SubscribeAndReceiveMessages(MqttConnection connection, string topic, int qos, int timeoutSeconds, int maxMessages, NativeActivityContext context)
        {
            var receivedTopics = new List<string>();
            var receivedPayloads = new List<string>();
            // The token is shared by every receive call in the loop and is cancelled only in the
            // finally block, once collecting has ended.
            var cts = new CancellationTokenSource();

            try
            {
                // Subscribe to topic
                connection.SubscribeAsync(topic, qos).Wait(5000); // 5 second timeout for subscribe

                // The loop below starts whether or not the subscribe call completed within its
                // 5-second wait.
                if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                {
                    TrackData("MQTT Subscribe", "Subscribed to topic: " + topic, context);
                }

                // The window is measured from after the subscribe step, so the subscribe wait does
                // not eat into TimeoutSeconds.
                var startTime = DateTime.UtcNow;
                int count = 0;

                // Loop until timeout or max messages
                while ((DateTime.UtcNow - startTime) < TimeSpan.FromSeconds(timeoutSeconds))
                {
                    // Check if we've reached max messages
                    if (maxMessages > 0 && count >= maxMessages)
                    {
                        // The cap is checked before each receive. For example, with maxMessages 1,
                        // the pass after the first message exits here.
                        break;
                    }

                    // Use synchronous receive with short timeout - blocks until message arrives or 100ms passes
                    try 
                    {
                        // A fresh receive call is started on every pass. Each one is given 100 ms,
                        // so the overall timeout is rechecked about ten times a second.
                        var receiveTask = connection.ReceiveMessageAsync(cts.Token);
                        
                        // Wait for message with short timeout
                        if (receiveTask.Wait(100)) // 100ms timeout
                        {
                            // Result is read only after Wait returned true, so this does not
                            // block.
                            var message = receiveTask.Result;
                            // A completed receive with no value adds nothing and does not count
                            // toward maxMessages.
                            if (message.HasValue)
                            {
                                receivedTopics.Add(message.Value.topic);
                                receivedPayloads.Add(message.Value.payload);
                                count++;
                            }
                            // If no message, continue loop
                        }
                        // If timeout, continue loop to check overall timeout
                    }
                    catch (OperationCanceledException)
                    {
                        // Cancellation, whether raised directly or wrapped by Task.Wait in an
                        // AggregateException, ends collection and keeps what was received so far.
                        break;
                    }
                    catch (AggregateException agEx) when (agEx.InnerException is OperationCanceledException)
                    {
                        break;
                    }
                }

                // count and the list lengths are equal here, because both only grow together when
                // a message has a value.
                if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                {
                    TrackData("MQTT Subscribe", $"Subscription completed. Received {count} messages.", context);
                }
            }
            catch (Exception ex)
            {
                // Any other exception, including a subscribe failure, is only tracked, and only
                // when TrackOutputs is "Yes". The partial results are still returned, so Execute
                // reports Success true.
                if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                {
                    TrackData("MQTT Subscribe Error", ex.Message, context);
                }
            }
            finally
            {
                // Cancelling on every exit path tells any receive call still pending from the last
                // pass to stop.
                cts.Cancel();
            }

            return (receivedTopics.ToArray(), receivedPayloads.ToArray(), receivedTopics.Count);
        }
    }
}

/*
 * Opens a connection to an MQTT broker as a workflow step and hands the live connection to later
 * MQTT activities through the Connection output. Execute reads the designer arguments and decrypts
 * the password from one of two sources. It then builds an MqttConnection and blocks until the
 * connection completes or the timeout passes. Every failure, whether a bad argument, a timeout or
 * a broker error, goes to one catch block. That block sets Success to false, logs the error and
 * rethrows only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Text;
using System.Runtime.Remoting.Contexts;
using System.Data.SqlTypes;
using System.Drawing.Design;
using System.Activities.Presentation.PropertyEditing;
using System.Web.UI;
using System.Net.Http;
using System.Net.Mail;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.MQTT.Designers;
using RALVIDOR.Flowster.ActivityLibrary.MQTT.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.MQTT.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.mqtt-transparent.png")]

    [DisplayName("MQTT Connect")]
    [CustomDescription("Establishes a connection to an MQTT broker")]
    [ActivityTreePath("Flowster Solutions/Communication/MQTT")]
    [ShowInToolbox(true)]

    [Designer(typeof(MqttConnectDesigner))]
    public sealed class MqttConnect : RALVIDORActivityBase
    {
        /// <summary>
        /// The defaults are literals turned into InArgument values, so a newly dropped activity
        /// already shows port 1883, a fixed client id and a 30-second timeout.
        /// </summary>
        public MqttConnect()
        {
            Port = 1883;
            ClientId = "FlowsterMqttClient";
            // UseTls is a plain string holding the YesNo enum name, not an argument, and Execute
            // compares it as text against "Yes".
            UseTls = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.No.ToString();
            TimeoutSeconds = 30;
        }

        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("Server")]
        [Description("MQTT broker server address (e.g., broker.hivemq.com)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Server { get; set; }

        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("Port")]
        [Description("MQTT broker port (default: 1883 for non-TLS, 8883 for TLS)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Port { get; set; }

        [Category("Connection")]
        [DisplayName("Client ID")]
        [Description("Unique client identifier (auto-generated if empty)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClientId { get; set; }

        [Category("Authentication")]
        [DisplayName("Username")]
        [Description("Username for MQTT broker authentication (optional)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        [Category("Authentication")]
        [DisplayName("Password")]
        [Description("Password for MQTT broker authentication (optional)")]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        [System.ComponentModel.Description("Password for MQTT broker authentication (optional). (This parameter is used only when the user wants to send an encrypted password from outside the task, for example Flowster Studio Portal).")]
        [System.ComponentModel.Category("Authentication")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        [Category("Security")]
        [DisplayName("Use TLS")]
        [Description("Enable TLS/SSL encryption")]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor), typeof(ExtendedPropertyValueEditor))]
        public string UseTls { get; set; }

        [Category("Connection")]
        [DisplayName("Timeout (seconds)")]
        [Description("Connection timeout in seconds")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> TimeoutSeconds { get; set; }

        [Category("Output")]
        [DisplayName("MQTT Connection")]
        [Description("MQTT connection object for use in other MQTT activities")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<MqttConnection> Connection { get; set; }

        [Category("Output")]
        [DisplayName("Success")]
        [Description("True if connection was successful")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        /// <summary>
        /// The whole body runs only when Enabled is "Yes". Otherwise the activity does nothing and
        /// leaves Connection and Success unset.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var server = Server.Get(context);
                    var port = Port.Get(context);
                    var clientId = ClientId.Get(context);
                    var username = Username.Get(context);
                    var useTls = UseTls == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString();
                    var timeoutSeconds = TimeoutSeconds.Get(context);

                    // This throw, like the timeout throw further down, is handled by the catch at
                    // the end of this method, not by the caller.
                    if (string.IsNullOrWhiteSpace(server))
                    {
                        throw new ArgumentException("Server address is required");
                    }

                    // A blank or whitespace client id is replaced by the same fixed name the
                    // constructor uses. It is not generated per run.
                    if (string.IsNullOrWhiteSpace(clientId))
                    {
                        clientId = "FlowsterMqttClient";
                    }

                    // Progress tracking only happens when TrackOutputs is "Yes". Error tracking in
                    // the catch block has no such check.
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Connecting to MQTT broker", $"Server: {server}:{port}, ClientId: {clientId}, TLS: {useTls}", context);

                    // The bound argument takes priority. The static Password property is decrypted
                    // only when PasswordBinding evaluates to null. Both sources go through the
                    // same TripleDES decryption with a key string taken from Globals.
                    string password = "";
                    if (PasswordBinding.Get(context) == null)
                    {
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    // Creating the object does not contact the broker. The connection is only
                    // attempted by ConnectAsync below.
                    var connection = new MqttConnection(server, port, clientId, username, password, useTls);
                    
                    // Connect with timeout
                    if (connection.ConnectAsync().Wait(TimeSpan.FromSeconds(timeoutSeconds)))
                    {
                        // Only a connection that finished within timeoutSeconds reaches the
                        // output. If ConnectAsync faults, Task.Wait throws an AggregateException
                        // instead of returning, and control moves to the catch block.
                        Connection.Set(context, connection);
                        Success.Set(context, true);

                        if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("MQTT Connection", "Successfully connected to MQTT broker", context);
                        }
                    }
                    else
                    {
                        // The connection is disposed before the timeout exception is thrown,
                        // because it will never be handed to the Connection output.
                        connection.Dispose();
                        Success.Set(context, false);
                        throw new TimeoutException($"Connection timeout after {timeoutSeconds} seconds");
                    }
                }
                catch (Exception ex)
                {
                    // Success is set to false here as well, so every failure path ends with
                    // Success false, including those that never reached the timeout branch.
                    Success.Set(context, false);
                    
                    string errorMessage = "MQTT connection failed: " + ex.Message;
                    // The inner message is added because a failure raised through Task.Wait
                    // arrives as an AggregateException with a generic message. The broker's actual
                    // error sits in InnerException and ends up after "Additional info:".
                    if (ex.InnerException != null)
                    {
                        errorMessage += "\nAdditional info: " + ex.InnerException.Message;
                    }
                    
                    // The error is always tracked, whatever TrackOutputs says.
                    TrackData("Error", errorMessage, context);
                    
                    // With StopOnError not "Yes", the exception is swallowed and the workflow
                    // continues with Success false. With "Yes", a new plain Exception carrying the
                    // combined message is thrown.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}

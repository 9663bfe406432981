/*
 * Workflow activity that pings the host named by the Machine argument and reports the outcome
 * through two output arguments. Execute runs only when Enabled is "Yes". It sends one ICMP echo
 * carrying a 32-byte payload, with DontFragment set and a 120 ms timeout, then sets PingSuccesful
 * and, on success, fills PingReply and can track each entry. Exceptions are caught, reported
 * through TrackData, and rethrown as a new exception only when StopOnError is "Yes". The class
 * also holds static HTTP helpers, whose response reader checks server certificates through
 * ValidateRemoteCertificate.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.IO;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Activities
{
    /// <summary>
    /// These attributes place the activity in the designer's tree and toolbox under the
    /// communication path, with its own designer and icon.
    /// </summary>
    [CustomDescription("Ping Machine")]
    [ActivityTreePath("Flowster Solutions/Communication")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Communication.Designers.PingMachineDesigner))]
    [ShowInToolbox(true)]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.cmdline_16x16.png")]
    [DisplayName("Ping Machine")]
    public sealed class PingMachine : RALVIDORActivityBase
    {
        public PingMachine()
        {
            // The default target is the loopback address, so an activity dropped in unchanged
            // pings the local machine.
            Machine = "127.0.0.1";
        }

        /// <summary>
        /// Required host name or IP literal, read once per execution in Execute and passed straight
        /// to Ping.Send.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Machine")]
        [Description("Enter Machinename or IP to ping")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> Machine { get; set; }


        #region Output Parameters

        /// <summary>
        /// Set on every enabled execution: true only when the reply status is Success, false for
        /// any other status or any exception.
        /// </summary>
        [Category("Output")]
        [DisplayName("Ping Result")]
        [Description("True, if ping was successful")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> PingSuccesful { get; set; }

        /// <summary>
        /// Filled with reply details only on success. After an exception it is set to an empty
        /// dictionary, and after a non-success status it is left unset.
        /// </summary>
        [Category("Output")]
        [DisplayName("Ping Output")]
        [Description("Ping Output Dictionary")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string, string>> PingReply { get; set; }

        #endregion 


        /// <summary>
        /// Accepts a server certificate only when SSL validation reported no policy errors, so any
        /// name mismatch, chain problem or missing certificate fails the HTTPS handshake.
        /// </summary>
        private static bool ValidateRemoteCertificate(object sender,
                System.Security.Cryptography.X509Certificates.X509Certificate certificate,
                System.Security.Cryptography.X509Certificates.X509Chain chain,
                System.Net.Security.SslPolicyErrors policyErrors)
        {
            return policyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        private static string SendHTTPRequest(System.Collections.Specialized.NameValueCollection data,
            List<NameValuePair> headers, string body, string method, string url, out HttpStatusCode httpStatusCode,
            NetworkCredential credentials)
        {
            StringBuilder urlValues = new StringBuilder();

            if (body == "" && data != null && data.Count > 0 || body == null)
            {
                foreach (string s in data)
                {
                    urlValues.Append(s + "=" + data[s] + "&");
                }
            }

            if (body != null && body != "")
            {
                urlValues.Append(body);
            }

            if (method == "GET" && data.Count > 0)
            {
                url = url + "?" + urlValues.ToString();
            }


            System.Net.ServicePointManager.ServerCertificateValidationCallback +=
            ValidateRemoteCertificate;

            var myHttpWebRequest = (HttpWebRequest)WebRequest.Create(url);

            myHttpWebRequest.Method = method;
            myHttpWebRequest.Accept = "*/*";
            myHttpWebRequest.ContentType = "application/x-www-form-urlencoded";

            if (headers != null && headers.Count > 0)
            {
                List<System.Reflection.PropertyInfo> myHeaders = myHttpWebRequest.GetType().GetProperties().Where(a => (headers.Select(g => g.Name.ToLower()).Contains(a.Name.ToLower()))).ToList();

                List<string> remainingKeys = headers.Select(a => a.Name).ToList();

                foreach (System.Reflection.PropertyInfo prop in myHeaders)
                {
                    RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.NameValuePair refit = headers.FirstOrDefault(a => a.Name.ToLower() == prop.Name.ToLower());
                    if (refit != null)
                    {
                        prop.SetValue(myHttpWebRequest, refit.Value);
                        remainingKeys.Remove(refit.Name);
                    }
                }

                foreach (string prop in remainingKeys)
                {
                    RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.NameValuePair refit = headers.FirstOrDefault(a => a.Name.ToLower() == prop.ToLower());
                    if (refit != null)
                    {
                        myHttpWebRequest.Headers.Add(prop, refit.Value);
                    }
                }
            }

            if (credentials != null)
            {
                myHttpWebRequest.Credentials = credentials;
            }


            if (method == "POST")
            {
                using (Stream stream = myHttpWebRequest.GetRequestStream())
                using (MemoryStream memStream = new MemoryStream())
                using (BinaryWriter binaryWriter = new BinaryWriter(memStream))
                {
                    binaryWriter.Write(Encoding.GetEncoding(1252).GetBytes(urlValues.ToString()));
                    memStream.WriteTo(stream);
                }
            }

            return GetWebResponse(myHttpWebRequest, out httpStatusCode);
        }

        /// <summary>
        /// Sends the prepared request and returns its body as a string only for status 200 OK.
        /// Other statuses that GetResponse returns without throwing give null, and the status is
        /// always passed back through httpStatusCode.
        /// </summary>
        public static string GetWebResponse(HttpWebRequest httpWebRequest, out HttpStatusCode httpStatusCode)
        {
            // The handler is added to a process-wide static callback, so it affects every later
            // HTTPS request in the process, not just this one.
            ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;

            // HttpWebRequest.GetResponse throws WebException for protocol errors, so those never
            // reach the status check and propagate to the caller.
            using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
            {
                httpStatusCode = httpWebResponse.StatusCode;
                if (httpStatusCode == System.Net.HttpStatusCode.OK)
                {

                    using (Stream stream = httpWebResponse.GetResponseStream())
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        StringBuilder sb = new StringBuilder();
                        char[] buffer = new char[256];

                        // Reads in 256-character chunks until Read returns 0 at end of stream, so
                        // a 600-character body arrives as 256, 256 and 88.
                        int count = reader.Read(buffer, 0, 256);
                        while (count > 0)
                        {
                            sb.Append(buffer, 0, count);
                            count = reader.Read(buffer, 0, 256);
                        }
                        reader.Close();
                        return sb.ToString();
                    }
                }
                return null;

            }
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is stored as text and compared with the enum name. When it is anything else,
            // the activity does nothing and leaves both outputs unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Ping is disposable, and the using block releases it whether Send succeeds or
                    // throws.
                    using (Ping pingSender = new Ping())
                    {
                        PingOptions options = new PingOptions();
                        // Use the default Ttl value which is 128,
                        // but change the fragmentation behavior.
                        options.DontFragment = true;

                        // Create a buffer of 32 bytes of data to be transmitted.
                        string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
                        // The payload length must stay at 32 bytes, because the "Bytes Lost"
                        // figure below subtracts the echoed length from that fixed 32.
                        byte[] buffer = Encoding.ASCII.GetBytes(data);
                        // Timeout is in milliseconds, so hosts slower than 120 ms are reported as
                        // a failed ping (TimedOut), not as an exception.
                        int timeout = 120;
                        // An unresolvable host name or an invalid address throws instead of
                        // returning a status, and that case goes to the catch block.
                        PingReply reply = pingSender.Send(Machine.Get(context), timeout, buffer, options);
                        if (reply.Status == IPStatus.Success)
                        {
                            this.PingSuccesful.Set(context, true);
                            // Keys are fixed strings that workflow authors read back, so renaming
                            // one changes the activity's output contract.
                            Dictionary<string, string> _pingReply = new Dictionary<string, string>();
                            _pingReply.Add("Address", reply.Address.ToString());
                            _pingReply.Add("RoundTripTime", reply.RoundtripTime.ToString());
                            _pingReply.Add("Status", reply.Status.ToString());
                            // Reply options can be null, so Ttl is added only when they exist, and
                            // the dictionary may therefore hold four or five entries.
                            if (reply.Options != null)
                            {
                                _pingReply.Add("Ttl", reply.Options.Ttl.ToString());
                            }
                            // Counts payload bytes missing from the echo. A full 32-byte echo
                            // gives 0, and a 28-byte echo gives 4.
                            _pingReply.Add("Bytes Lost", (32 - reply.Buffer.Length).ToString());

                            this.PingReply.Set(context, _pingReply);

                            // Each dictionary entry is tracked under its own key only when
                            // TrackOutputs is "Yes", after PingReply has been set.
                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                foreach (KeyValuePair<string, string> key in _pingReply)
                                {
                                    this.TrackData(key.Key, key.Value, context);
                                }
                            }

                        }
                        else
                        {
                            // A reachable-but-failed status such as TimedOut only clears the flag.
                            // Nothing is tracked and PingReply keeps no new value.
                            this.PingSuccesful.Set(context, false);
                        }
                    }
                }
                catch (Exception e)
                {
                    // On an exception both outputs get defined values, so later steps see false
                    // and an empty dictionary instead of unset arguments.
                    this.PingSuccesful.Set(context, false);
                    Dictionary<string, string> _pingReply = new Dictionary<string, string>();
                    this.PingReply.Set(context, _pingReply);

                    // Example: a message "Ping failed" with an inner exception gives the quoted
                    // message, then a newline and the inner exception's full ToString text, stack
                    // trace included.
                    var exceptionMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        exceptionMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    // The error is tracked with an empty key, so it is recorded even when
                    // StopOnError lets the workflow continue.
                    this.TrackData("", "Error : " + exceptionMessage, context);

                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The rethrown exception carries only the composed message text; the
                        // original exception type and stack are not attached to it.
                        throw new Exception(exceptionMessage);
                    }
                }
            }
        }
    }
}

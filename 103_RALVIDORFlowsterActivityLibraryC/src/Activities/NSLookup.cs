/*
 * Resolves a host name or IP address through DNS as a workflow activity, writing the resolved host
 * name and its address list to output arguments and recording them with TrackData. Execute runs
 * only when the activity is enabled. Failures are either tracked and swallowed or rethrown,
 * depending on StopOnError. The class also holds an HTTP helper pair: SendHTTPRequest builds and
 * sends a form-encoded request and passes it to GetWebResponse, which reads the body of a 200
 * response.
 */
using RALVIDOR.Flowster.ActivityLibrary.Communication.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Activities
{
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.cmdline_16x16.png")]
    [DisplayName(@"NSLookup")]
    [CustomDescriptionAttribute(@"Resolve IP")]
    [ActivityTreePath(@"Flowster Solutions/Communication")]
    [Designer(typeof(NSLookupDesigner))]
    [ShowInToolbox(true)]
    public sealed class NSLookup : RALVIDORActivityBase
    {
        public NSLookup() : base()
        {
        }

        /// <summary>
        /// An empty or whitespace value is accepted at run time and resolved as "localhost" by
        /// Execute.
        /// </summary>
        [DefaultValue("")]
        [DisplayName("Server to resolve")]
        [Category("Parameters")]
        [Description("Enter the IP Address or the Servername to be resolved")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public System.Activities.InArgument<string> ServerToResolve { get; set; }

        /// <summary>
        /// Receives HostName from Dns.GetHostEntry, so an IP address input yields the name found
        /// for that address.
        /// </summary>
        [DisplayName("Output DNS Name")]
        [Category("Read-Only Output")]
        [Description("Outputs Information about the Server")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> OutputDNSName { get; set; }

        /// <summary>
        /// Filled by a separate Dns.GetHostAddresses call, not from the AddressList of the host
        /// entry.
        /// </summary>
        [DisplayName("Output IP Addresses")]
        [Category("Read-Only Output")]
        [Description("Outputs an array of Server IP Addresses")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<IPAddress[]> OutputIPAddresses { get; set; }

        /// <summary>
        /// Accepts a server certificate only when the SSL policy check reported no errors at all.
        /// </summary>
        private static bool ValidateRemoteCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors policyErrors)
        {
            return policyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Builds "key=value&amp;" pairs from data when body is null, or when body is empty and
        /// data has entries, so {a=1, b=2} gives "a=1&amp;b=2&amp;" with the trailing ampersand
        /// kept. A non-empty body is appended after any pairs.
        /// </summary>
        private static string SendHTTPRequest(NameValueCollection data, List<NameValuePair> headers, string body, string method, string url, out HttpStatusCode httpStatusCode, NetworkCredential credentials)
        {
            StringBuilder requestBody = new StringBuilder();
            if (((body == "") && (data != null && data.Count > 0)) || body == null)
            {
                //Append the data body
                foreach (string key in data)
                {
                    requestBody.Append(key + "=" + data[key] + "&");
                }
            }
            if (body != null && body != "")
            {
                requestBody.Append(body);
            }
            if (method == "GET" && data.Count > 0)
            {
                url = url + "?" + requestBody.ToString();
            }

            // The callback is registered on the process-wide ServicePointManager, so it applies to
            // every request in the application domain that uses it, not only this one.
            System.Net.ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;

            //Create the request
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            //Set the method
            httpWebRequest.Method = method;
            httpWebRequest.Accept = "*/*";
            httpWebRequest.ContentType = "application/x-www-form-urlencoded";
            if (headers != null && headers.Count > 0)
            {
                // Header names that match an HttpWebRequest property name, ignoring case (such as
                // "UserAgent"), are set through reflection. y starts with every header name and
                // keeps the ones still to be sent as raw headers.
                var x = (from a in httpWebRequest.GetType().GetProperties() where (from g in headers select g.Name.ToLower()).Contains(a.Name.ToLower()) select a).ToList();
                var y = (from a in headers select a.Name).ToList();
                foreach (var prop in x)
                {
                    var pair = headers.FirstOrDefault(a => a.Name.ToLower() == prop.Name.ToLower());
                    if (pair != null)
                    {
                        // The header value is a string, so the matched property must accept a
                        // string, or PropertyInfo.SetValue throws.
                        prop.SetValue(httpWebRequest, pair.Value);
                        // Removing the name stops the second loop from adding it again as a raw
                        // header.
                        y.Remove(pair.Name);
                    }
                }
                // Names that matched no property are added to the Headers collection, using the
                // value of the first pair with that name.
                foreach (var prop in y)
                {
                    var pair = headers.FirstOrDefault(a => a.Name.ToLower() == prop.ToLower());
                    if (pair != null)
                    {
                        httpWebRequest.Headers.Add(prop, pair.Value);
                    }
                }

            }
            if (credentials != null)
            {
                httpWebRequest.Credentials = credentials;
            }

            //Add the body if it is a post
            if (method == "POST")
            {
                // The POST body is encoded with code page 1252, staged in a MemoryStream and then
                // copied to the request stream.
                using (Stream stream = httpWebRequest.GetRequestStream())
                using (MemoryStream memStream = new MemoryStream())
                using (BinaryWriter binaryWriter = new BinaryWriter(memStream))
                {
                    binaryWriter.Write(Encoding.GetEncoding(1252).GetBytes(requestBody.ToString()));
                    memStream.WriteTo(stream);
                }
            }

            //Get the response
            return GetWebResponse((HttpWebRequest)httpWebRequest, out httpStatusCode);
        }

        /// <summary>
        /// Returns the body text only for status 200. Any other status that GetResponse returns
        /// without throwing gives null. Error statuses make HttpWebRequest.GetResponse throw a
        /// WebException, so they do not come back as null.
        /// </summary>
        public static string GetWebResponse(HttpWebRequest httpWebRequest, out HttpStatusCode httpStatusCode)
        {
            System.Net.ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;

            using (HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse())
            {
                httpStatusCode = response.StatusCode;
                if (httpStatusCode == HttpStatusCode.OK)
                {
                    Stream streamResponse = response.GetResponseStream();
                    using (StreamReader streamRead = new StreamReader(streamResponse))
                    {
                        StringBuilder result = new StringBuilder();
                        // Reads in chunks of up to 256 characters until Read returns 0 at the end
                        // of the stream.
                        Char[] readBuff = new Char[256];
                        int count = streamRead.Read(readBuff, 0, 256);
                        while (count > 0)
                        {
                            result.Append(readBuff, 0, count);
                            count = streamRead.Read(readBuff, 0, 256);
                        }
                        streamRead.Close();
                        return result.ToString();
                    }
                }
                return null;
            }
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the text "Yes", so any other value makes the activity do
            // nothing and leaves the outputs unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string hostName = ServerToResolve.Get(context);
                    if (string.IsNullOrWhiteSpace(hostName))
                    {
                        hostName = "localhost";
                    }
                    // Two separate DNS queries are made, one for the host entry and one for the
                    // address array.
                    IPHostEntry host = Dns.GetHostEntry(hostName);
                    IPAddress[] ipAddresses = Dns.GetHostAddresses(hostName);
                    OutputDNSName.Set(context, string.Format(host.HostName));
                    // The host name is tracked on every successful run, while the addresses below
                    // are tracked only when TrackOutputs is "Yes".
                    TrackData("Output", host.HostName.ToString(), context);
                    OutputIPAddresses.Set(context, ipAddresses);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (IPAddress ipAddress in ipAddresses)
                        {
                            // Each address is tracked as its own "Output" entry, in the order
                            // GetHostAddresses returned them.
                            TrackData("Output", ipAddress.ToString(), context);
                        }
                    }
                }
                catch (Exception e)
                {
                    string ErrorText = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    // The full ToString of the inner exception, including its stack trace, is
                    // appended after the outer message.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        ErrorText = ErrorText + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    // Errors are tracked under an empty label, with the message prefixed by "Error
                    // : ".
                    TrackData(string.Format(""), "Error : " + ErrorText, context);
                    // With StopOnError set to "Yes", a plain Exception carrying only the composed
                    // text is thrown, so the original exception type is not passed on. Otherwise
                    // the activity completes, and any output not yet set stays unset.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(ErrorText);
                    }
                }
            }
        }
    }
}

/*
 * Defines a workflow activity that sends one HTTP request and writes the response body, status
 * name and headers to output arguments. At run time Execute resolves the body, form parameters,
 * headers and credentials from the activity's properties and the workflow context, then calls
 * SendHTTPRequest. SendHTTPRequest builds and configures an HttpWebRequest, writes a body for
 * POST, PUT and PATCH, and hands off to GetWebResponse to read the reply. GetWebResponse packs the
 * status and raw headers into one string key joined by '§', with the body as the value, and
 * Execute splits that key back apart. Error responses arrive as WebException; Execute still
 * records their body and status before its error handling decides whether to rethrow.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Text;
using System.ComponentModel;
using System.Net;
using System.IO;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Designers;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using Cryptography = RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Activities
{
    /// <summary>
    /// Designer-facing activity whose properties are edited in the workflow designer and read
    /// through the NativeActivityContext when Execute runs.
    /// </summary>
    [CustomDescription("Sends a Http request with either POST/GET/PUT/PATCH/DELETE/HEAD/OPTIONS methods and outputs the result")]
    [ActivityTreePath("Flowster Solutions/Communication")]
    [Designer(typeof(httpDesigner))]
    [ShowInToolbox(true)]
    [DisplayName("Http Request")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.next_16x16.png")]
    public sealed class http : RALVIDORActivityBase
    {
        /// <summary>
        /// Sets the defaults a freshly dropped activity starts with, so Execute never sees null
        /// collections from a new instance.
        /// </summary>
        public http()
        {
            // The enum name is stored as a plain string, so the default is the literal "GET",
            // which SendHTTPRequest compares case-sensitively.
            method = (InArgument<string>)HttpMethodListEditor.HttpMethodList.GET.ToString();
            Attributes = new ObservableCollection<NameValuePair>();
            HeadersValue = new ObservableCollection<NameValuePair>();
            // Seconds; SendHTTPRequest turns 120 into 120000 milliseconds for
            // HttpWebRequest.Timeout.
            Timeout = (InArgument<uint>)(uint)120;
        }

        /// <summary>
        /// Target address; for GET with form parameters, SendHTTPRequest appends a query string to
        /// it.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("URL")]
        [Description("Enter URL where to submit the request")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> url { get; set; }

        /// <summary>
        /// Compared as exact uppercase strings in SendHTTPRequest, so only "POST", "PUT" and
        /// "PATCH" get a request body written.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue(HttpMethodListEditor.HttpMethodList.GET)]
        [DisplayName("Method")]
        [Description("Choose Method used to send the request")]
        [Browsable(true)]
        [Editor(typeof(HttpMethodListEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> method { get; set; }

        /// <summary>
        /// Passed as the domain part of the NetworkCredential built in Execute; it is ignored when
        /// no username is given.
        /// </summary>
        [Category("Authentication")]
        [DefaultValue("")]
        [DisplayName("Domain")]
        [Description("Enter Domain for authentication")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> domain { get; set; }

        /// <summary>
        /// Whole seconds; multiplied by 1000 before being assigned to the request.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("Timeout")]
        [Description("Enter the number of seconds to wait for the request")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<uint> Timeout { get; set; }

        /// <summary>
        /// Inline script text with using-variable references; when non-empty it takes precedence
        /// over Body, and Body is not read at all.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("BodyFormatted")]
        [Description("Enter content to be written in the file. Use $using:variableName for external workflow variables/arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string BodyStringUsing { get; set; }

        /// <summary>
        /// Used only when BodyStringUsing is empty; a non-empty value is sent instead of the form
        /// parameters.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Body")]
        [Description("Insert the body you want to send with the request. The values entered override the ones inserted in the 'Dynamic Parameters' parameter. Input example: 'plain text'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Body { get; set; }

        /// <summary>
        /// Only an exactly empty string skips building credentials in Execute.
        /// </summary>
        [Category("Authentication")]
        [DefaultValue("")]
        [DisplayName("Username")]
        [Description("Enter Username for authentication")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> username { get; set; }

        /// <summary>
        /// Format is pairs split on '|' and then ','; only the first two comma parts of each pair
        /// are used, so "a,1,2" yields a=1, and a pair with no comma is dropped.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Dynamic Parameters")]
        [Description("Insert the parameters you want to send with the request. The values entered override the ones inserted in the 'Attributes' parameter. Input example: 'variableName,variableValue|variableName2,variableValue2'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> dynamicParameters { get; set; }

        /// <summary>
        /// Holds ciphertext, not plain text: Execute always runs it through TripleDES decryption
        /// before use.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Password")]
        [Description("Enter the password for the username provided")]
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// When this binding evaluates to non-null, its value is decrypted instead of Password.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Password Binding")]
        [Description("Bind to a variable containing the encrypted password. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Form parameters used only when dynamicParameters evaluates to null or empty.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Attributes")]
        [Description("Insert the parameters you want to send with the request")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> Attributes { get; set; }

        /// <summary>
        /// Each entry either sets a matching HttpWebRequest property or is added to the raw header
        /// collection; see SendHTTPRequest.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Headers")]
        [Description("Insert the headers you want to send with the request")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> HeadersValue { get; set; }

        /// <summary>
        /// Receives the response body, also for error responses that carry a body.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs server response")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Holds the HttpStatusCode enum name, for example "OK" or "NotFound", not the numeric
        /// code.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status Code")]
        [Description("Outputs the response status code")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputStatusCode { get; set; }

        /// <summary>
        /// Filled only on the success path; the WebException path leaves it unset.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Headers")]
        [Description("Outputs the response headers")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string,string>> OutputHeaders { get; set; }

        /// <summary>
        /// Accepts a server certificate only when the SSL policy check reported no errors at all.
        /// </summary>
        static bool ValidateRemoteCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors policyErrors) { return policyErrors == System.Net.Security.SslPolicyErrors.None; }

        /// <summary>
        /// Builds the payload, configures the request and returns GetWebResponse's pair: key is
        /// status and headers joined by '§', value is the body. Credentials may be null; a null
        /// body means "send the form parameters".
        /// </summary>
        static KeyValuePair<string,string> SendHTTPRequest(List<KeyValuePair<string, string>> data, List<RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.NameValuePair> headers, string body, string method, string url, out HttpStatusCode httpStatusCode, NetworkCredential credentials, uint timeout)
        {
            // Holds either the joined form parameters or the body, never a mix of both, given the
            // two conditions below.
            StringBuilder dataString = new StringBuilder();
            // Form data is used when the body is null, or when it is empty and there is at least
            // one parameter; an empty body with no parameters leaves the payload empty.
            if ((body == "" && (data != null && data.Count > 0)) || (body == null))
            {
                // Example: [(id,5),(name,x)] becomes "id=5&name=x"; keys and values are joined as
                // given.
                dataString.Append(string.Join("&", data.Select(x => x.Key + "=" + x.Value)));
            }
            // A non-empty body replaces the form parameters entirely.
            if ((body != null && body != ""))
            {
                dataString.Append(body);
            }

            //add the params to the url for GET request
            if (method == "GET" && data.Count > 0)
            {
                // The query string is whatever dataString holds, so a GET with a non-empty body
                // and parameters sends the body text as the query, e.g. url?sometext.
                url = url + "?" + dataString.ToString();
            }

            // Use SecurityProtocolType.Ssl3 if needed for compatibility reasons
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls |
                   System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;

            // The cast holds for http and https addresses, which WebRequest.Create maps to
            // HttpWebRequest.
            HttpWebRequest httpWebRequest = (HttpWebRequest)System.Net.WebRequest.Create(url);

            httpWebRequest.Method = method;

            // These defaults are set before custom headers so that an "Accept" or "Content-Type"
            // entry can overwrite them.
            httpWebRequest.Accept = "*/*";
            httpWebRequest.ContentType = "application/x-www-form-urlencoded";

            if (headers != null && headers.Count > 0)
            {
                // Matches header names to public HttpWebRequest properties by removing hyphens and
                // ignoring case, so "Content-Type" maps to ContentType and "User-Agent" to
                // UserAgent.
                var matching = httpWebRequest.GetType().GetProperties().Where(a => headers.Select(g => g.Name.Replace("-", "").ToLower()).Contains(a.Name.ToLower())).ToList();
                // Starts as every header name; names consumed by a property are removed, and the
                // rest go into the raw collection.
                var remainingHeaders = headers.Select(a => a.Name).ToList();
                foreach (var prop in matching)
                {
                    // With duplicate names, the first entry's value wins.
                    var header = headers.FirstOrDefault(a => a.Name.Replace("-", "").ToLower() == prop.Name.ToLower());
                    if (header != null)
                    {
                        // The value is assigned as a string, so a matched property must accept a
                        // string value.
                        prop.SetValue(httpWebRequest, header.Value);
                        remainingHeaders.Remove(header.Name);
                    }
                }
                foreach (var prop in remainingHeaders)
                {
                    // The lookup here is case-insensitive but keeps hyphens, since these names
                    // were not matched to a property.
                    var header = headers.FirstOrDefault(a => a.Name.ToLower() == prop.ToLower());
                    if (header != null)
                    {
                        // Headers.Add rejects restricted header names that must go through
                        // properties; those matched above never reach this point.
                        httpWebRequest.Headers.Add(prop, header.Value);
                    }
                }
            }

            // Left unset when null, so the request goes out without credentials.
            if (credentials != null)
            {
                httpWebRequest.Credentials = credentials;
            }

            // The cast to int happens before the multiply; 120 seconds becomes 120000 ms.
            httpWebRequest.Timeout = (int)timeout*1000;

            // Body-carrying methods write the payload first and then jump to default, because the
            // request stream must be written before GetResponse is called.
            switch (method)
            {
                // Payload is UTF-8 encoded (code page 65001); BinaryWriter.Write(byte[]) writes
                // the raw bytes with no length prefix, and WriteTo copies the buffer into the
                // request stream.
                case "POST":
                    {
                        using (Stream requestStream = httpWebRequest.GetRequestStream())
                        {
                            using (MemoryStream requestBuffer = new MemoryStream())
                            {
                                using (BinaryWriter binaryWriter = new BinaryWriter(requestBuffer))
                                {
                                    binaryWriter.Write(Encoding.GetEncoding(65001).GetBytes(dataString.ToString()));
                                    requestBuffer.WriteTo(requestStream);                                       // Send request    
                                }
                            }
                        }
                        // Shares the response-reading path with every other method.
                        goto default;
                    }
                // Same body write as POST.
                case "PUT":
                    {
                        using (Stream requestStream = httpWebRequest.GetRequestStream())
                        {
                            using (MemoryStream requestBuffer = new MemoryStream())
                            {
                                using (BinaryWriter binaryWriter = new BinaryWriter(requestBuffer))
                                {
                                    binaryWriter.Write(Encoding.GetEncoding(65001).GetBytes(dataString.ToString()));
                                    requestBuffer.WriteTo(requestStream);                                       // Send request    
                                }
                            }
                        }
                        goto default;
                    }

                // Same body write as POST.
                case "PATCH":
                    {
                        using (Stream requestStream = httpWebRequest.GetRequestStream())
                        {
                            using (MemoryStream requestBuffer = new MemoryStream())
                            {
                                using (BinaryWriter binaryWriter = new BinaryWriter(requestBuffer))
                                {
                                    binaryWriter.Write(Encoding.GetEncoding(65001).GetBytes(dataString.ToString()));
                                    requestBuffer.WriteTo(requestStream);                                       // Send request    
                                }
                            }
                        }
                        goto default;
                    }
                // GET, DELETE, HEAD, OPTIONS and any other method name send no body and go
                // straight to the response.
                default:
                    {
                        return GetWebResponse(httpWebRequest, out httpStatusCode);
                    }
            }
        }

        /// <summary>
        /// Reads the whole response. GetResponse throws WebException for error statuses such as
        /// 404, so this returns only for responses it accepts.
        /// </summary>
        public static KeyValuePair<string, string> GetWebResponse(HttpWebRequest httpWebRequest, out HttpStatusCode httpStatusCode)
        {
            // Use SecurityProtocolType.Ssl3 if needed for compatibility reasons
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls |
                   System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;

            // Disposing the response releases the underlying connection.
            using (HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse()) // Get response
            {
                httpStatusCode = response.StatusCode;
                // Captured before reading the body so the headers are available for the result
                // key.
                var headers=response.Headers;
                try
                {
                    using (Stream streamResponse = response.GetResponseStream())
                    {
                        using (StreamReader streamRead = new StreamReader(streamResponse))
                        {
                            StringBuilder sb = new StringBuilder();
                            // Reads in 256-character chunks until Read returns 0 at end of stream.
                            Char[] readBuff = new Char[256];
                            int count = streamRead.Read(readBuff, 0, 256);
                            while (count > 0)
                            {
                                sb.Append(readBuff, 0, count);
                                count = streamRead.Read(readBuff, 0, 256);
                            }

                            streamRead.Close();

                            // Example key: "OK§Content-Type: text/html\r\nServer: x\r\n\r\n";
                            // WebHeaderCollection.ToString emits one "Name: value" line per
                            // header.
                            return new KeyValuePair<string, string>(httpStatusCode.ToString()+"§"+headers?.ToString(), sb.ToString());
                        }
                    }
                }
                catch
                {
                    // On a read failure the status is kept but the body is empty, and this key has
                    // no § section.
                    return new KeyValuePair<string, string>(httpStatusCode.ToString(), string.Empty);
                }
            }
        }

        /// <summary>
        /// Runs the request only when Enabled is "Yes", then sets outputs; errors are logged and
        /// rethrown only when StopOnError is "Yes".
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Both collections are resolved through OverwriteAttribute with the current
                    // context before use.
                    List<NameValuePair> attributes = OverwriteAttribute(context, Attributes);
                    List<NameValuePair> headers = OverwriteAttribute(context, HeadersValue);

                    var bodyValue = "";
                    // Inline script wins over Body; its using-references are stripped, and their
                    // names are collected into hashSet for value substitution.
                    if (!string.IsNullOrEmpty(BodyStringUsing))
                    {
                        //try to replace variables with data so they can be debugged
                        HashSet<string> hashSet;
                        //remove the using:
                        bodyValue = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs.InlineScriptDialog.RemoveUsingPrefix(BodyStringUsing, out hashSet, false);
                        bodyValue = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs.InlineScriptDialog.ReplaceUsingVariablesWithValues(context, bodyValue, hashSet, false);
                    }
                    else
                    {
                        // May be null, which SendHTTPRequest treats as "send the form parameters".
                        bodyValue = Body.Get(context);
                    }

                    string decryptedPwd = "";
                    // The binding is evaluated twice; only a null result falls back to the
                    // design-time Password.
                    if (PasswordBinding.Get(context) == null)
                    {
                        // Both branches decrypt with the same key from Globals, so either source
                        // must hold TripleDES ciphertext.
                        decryptedPwd = Cryptography.Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        decryptedPwd = Cryptography.Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    
                    List<KeyValuePair<string, string>> additionalParameters = new List<KeyValuePair<string, string>>();

                    // Attributes and dynamicParameters are exclusive: any non-empty dynamic string
                    // ignores Attributes entirely.
                    if (dynamicParameters.Get(context) == null || dynamicParameters.Get(context) == string.Empty)
                    {
                        try
                        {
                            // The empty catch means a null attributes list leaves the parameter
                            // list empty instead of failing.
                            foreach (NameValuePair attribute in attributes)
                            {
                                additionalParameters.Add(new KeyValuePair<string, string>(attribute.Name, attribute.Value));
                            }
                        }
                        catch { }
                    }
                    else
                    {
                        // Example: "id,5|name,x" gives [(id,5),(name,x)].
                        string[] NameValueParameters = dynamicParameters.Get(context).Split('|'); // get parameters
                        foreach (string pair in NameValueParameters)
                        {
                            try
                            {
                                // A pair with no comma throws on param[1]; the empty catch skips
                                // just that pair.
                                string[] param = pair.Split(',');
                                additionalParameters.Add(new KeyValuePair<string, string>(param[0], param[1]));
                            }
                            catch { }
                        }
                    }


                    // Logs only the parameter count, not their values.
                    TrackData("", "parameters to send: " + additionalParameters.Count, context);

                    HttpStatusCode responseStatusCode = new HttpStatusCode();

                    // NetworkCredential takes the decrypted password and the domain, which may be
                    // null.
                    NetworkCredential credentials = username.Get(context) != string.Empty ? new NetworkCredential(username.Get(context), decryptedPwd, domain.Get(context)) : null;

                    TrackData("", "listening for result, please wait..", context);

                    try
                    {
                        // The method string is passed as entered, so SendHTTPRequest's uppercase
                        // checks decide body handling.
                        var ret = SendHTTPRequest(additionalParameters, headers.ToList(), bodyValue, method.Get(context), url.Get(context), out responseStatusCode, credentials, Timeout.Get(context));
                        // Splits the key at '§', turns CRLFs into '#', drops empty lines and
                        // splits each line at ": ", e.g. "Server: x" gives Server→x.
                        var responseHeaders = ret.Key.Split(new char[] { '§' })[1].Replace("\r\n", "#").Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries).Select(x=>x.Split(new string[] { ": " },StringSplitOptions.None)).ToDictionary(x=>x[0],x=>x[1]);
                        // Status part before '§', such as "OK".
                        var responseStatus = ret.Key.Split(new char[] { '§' })[0];
                        Output.Set(context, ret.Value);
                        OutputStatusCode.Set(context, responseStatus);
                        OutputHeaders.Set(context, responseHeaders);
                        //track
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output", ret.Value, context);
                            TrackData("OutputStatusCode", ret.Key.Split(new char[] { '§' })[0], context);
                            TrackData("OutputHeaders", ret.Key.Split(new char[] { '§' })[1], context);
                        }
                    }
                    catch (System.Net.WebException ex) //even if the request fails we need to have the result
                    {
                        // Error statuses still carry a response; it is null for failures with no
                        // HTTP reply, such as DNS or timeout errors.
                        System.Net.HttpWebResponse response = ex.Response as System.Net.HttpWebResponse;
                        if (response != null)
                        {
                            using (Stream streamResponse = response.GetResponseStream())
                            {
                                using (StreamReader streamRead = new StreamReader(streamResponse))
                                {
                                    StringBuilder sb = new StringBuilder();
                                    Char[] readBuff = new Char[256];
                                    // Same 256-character chunked read as GetWebResponse.
                                    int count = streamRead.Read(readBuff, 0, 256);
                                    while (count > 0)
                                    {
                                        sb.Append(readBuff, 0, count);
                                        count = streamRead.Read(readBuff, 0, 256);
                                    }

                                    streamRead.Close();

                                    // Output and status are set before the rethrow, so they stay
                                    // visible when StopOnError is not "Yes".
                                    OutputStatusCode.Set(context, response.StatusCode.ToString());

                                    Output.Set(context, sb.ToString());
                                    //track
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        TrackData("Output", Output.Get(context), context);
                                        TrackData("OutputStatusCode", OutputStatusCode.Get(context), context);
                                    }
                                }
                            }
                        }
                        // Rethrowing hands the error to the outer catch for logging and the
                        // StopOnError decision.
                        throw ex;
                    }
                }
                catch (Exception ex)
                {
                    // Wraps the message in quotes so it reads clearly in tracking output.
                    string exceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // The inner exception's full ToString, including its stack trace, is appended
                    // when present.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        exceptionMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", "Error : " + exceptionMessage, context);

                    // Otherwise the error is only logged and the activity completes normally, with
                    // whatever outputs were already set.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // A new Exception carries only the composed message, not the original
                        // exception object.
                        throw new Exception(exceptionMessage);
                    }
                }
            }
        }
    }

}

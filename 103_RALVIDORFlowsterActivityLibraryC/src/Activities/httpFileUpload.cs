/*
 * Uploads one local file to a URL as a multipart form post, optionally with HTTP Basic
 * credentials, and returns the server's response body, numeric status code and parsed headers as
 * output arguments. Execute decrypts the password, builds the Basic credential value, reads the
 * whole file into memory and passes it with the URL to FormUpload.MultipartFormDataPost, then
 * reads and closes the returned response. Failures become one tracked error message and are
 * rethrown only when StopOnError is Yes. SendHTTPRequest and GetWebResponse form a separate path
 * that builds and reads a plain form-encoded request from key/value data or a raw body.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Activities;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Designers;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using Cryptography = RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Activities
{
    /// <summary>
    /// Enabled, TrackOutputs, StopOnError and TrackData are not declared here and come from the
    /// base class.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.next_16x16.png")]
    [DisplayName("Http File Upload")]
    [CustomDescriptionAttribute("Upload a File via Form-Data")]
    [ActivityTreePathAttribute("Flowster Solutions/Communication")]
    [Designer(typeof(httpDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class httpFileUpload : RALVIDORActivityBase
    {
        public httpFileUpload()
        {
        }


        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("URL")]
        [Description("Enter URL where to submit the request")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> url
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Authentication")]
        [DisplayName("Username")]
        [Description("Enter Username for authentication")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> username
        {
            get;
            set;
        }

        /// <summary>
        /// Holds encrypted text; Execute decrypts it with TripleDES only when PasswordBinding
        /// evaluates to null.
        /// </summary>
        [Description("Enter the password for the username provided")]
        [Category("Authentication")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// A non-null bound value takes precedence over Password and must be encrypted with the
        /// same key.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Authentication")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Full local path; only the text after its last backslash is sent as the form filename.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Authentication")]
        [DisplayName("Filename")]
        [Description("Enter Filename for the upload.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Filename { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs server response")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Holds the status as a decimal string, so OK is output as "200".
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status Code")]
        [Description("Outputs the response status code")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputStatusCode { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Headers")]
        [Description("Outputs the response headers")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string, string>> OutputHeaders { get; set; }




        /// <summary>
        /// Accepts a server certificate only when the TLS check reported no policy errors.
        /// </summary>
        private static bool ValidateRemoteCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors policyErrors)
        {
            return policyErrors == SslPolicyErrors.None;
        }

        #region Help Function
        /// <summary>
        /// Builds the request text, sends it with the given method and returns GetWebResponse's
        /// status/headers and body pair; timeout is in seconds. Example: data [(a,1),(b,2)] with an
        /// empty body gives "a=1&amp;b=2", so a GET to u goes to u?a=1&amp;b=2.
        /// </summary>
        private static KeyValuePair<string, string> SendHTTPRequest(List<KeyValuePair<string, string>> data, List<NameValuePair> headers, string body, string method, string url, out HttpStatusCode httpStatusCode, NetworkCredential credentials = null, uint timeout = 60)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Parsed as (empty body and non-empty data) or a null body, so a null body uses the
            // data pairs whatever their count.
            if (body == "" && data != null && data.Count > 0 || body == null)
            {
                sb.Append(String.Join("&", data.Select(x => x.Key + "=" + x.Value)));
            }
            // A non-empty body is used as is and the data pairs are then ignored.
            if (body != null && body != "")
            {
                sb.Append(body);

            }

            // Only GET puts the text in the URL; POST, PUT and PATCH write it to the request
            // stream below.
            if (method == "GET" && data.Count > 0)
            {
                url = url + "?" + sb.ToString();
            }

            // ServicePointManager settings are process-wide, so this handler, added again on every
            // call, applies to all requests in the process.
            ServicePointManager.ServerCertificateValidationCallback += (sender, cert, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;

            var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.Method = method;
            httpWebRequest.Accept = "*/*";
            // A Content-Type entry in headers replaces this through the ContentType property match
            // below.
            httpWebRequest.ContentType = "application/x-www-form-urlencoded";
            if (headers != null && headers.Count > 0)
            {

                // Headers whose name, with hyphens removed and case ignored, equals a public
                // HttpWebRequest property name are set through that property, e.g. "Content-Type"
                // becomes "contenttype" and matches ContentType; this covers restricted headers
                // that Headers.Add rejects.
                List<System.Reflection.PropertyInfo> obj = httpWebRequest.GetType().GetProperties().Where(a => headers.Select(g => g.Name.Replace("-", "").ToLower()).Contains(a.Name.ToLower())).ToList();
                // Every name starts as pending; each one set through a property is removed, and
                // the rest are added as raw headers.
                List<String> headers_to_be_added = headers.Select(a => a.Name).ToList();
                foreach (System.Reflection.PropertyInfo prop in obj)
                {
                    NameValuePair t = headers.FirstOrDefault(a => a.Name.Replace("-", "").ToLower() == prop.Name.ToLower());
                    if (t != null)
                    {
                        prop.SetValue(httpWebRequest, t.Value);
                        headers_to_be_added.Remove(t.Name);
                    }

                }

                foreach (String prop in headers_to_be_added)
                {
                    NameValuePair t = headers.FirstOrDefault(a => a.Name.ToLower() == prop.ToLower());
                    if (t != null)
                    {
                        httpWebRequest.Headers.Add(prop, t.Value);
                    }
                }


            }


            if (credentials != null)
            {
                httpWebRequest.Credentials = credentials;
            }
            // Seconds to milliseconds: the default 60 gives 60000.
            httpWebRequest.Timeout = (int)timeout * 1000;
            switch (method)
            {
                // POST, PUT and PATCH write the same text as Windows-1252 bytes, staged in a
                // MemoryStream and copied to the request stream; BinaryWriter.Write(byte[]) writes
                // raw bytes with no length prefix.
                case "POST":

                    using (var stream = httpWebRequest.GetRequestStream())
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            using (BinaryWriter sw = new BinaryWriter(ms))
                            {
                                sw.Write(System.Text.Encoding.GetEncoding(1252).GetBytes(sb.ToString()));
                                ms.WriteTo(stream);
                            }
                        }
                    }
                    break;
                case "PUT":

                    using (var stream = httpWebRequest.GetRequestStream())
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            using (BinaryWriter sw = new BinaryWriter(ms))
                            {
                                sw.Write(System.Text.Encoding.GetEncoding(1252).GetBytes(sb.ToString()));
                                ms.WriteTo(stream);
                            }
                        }
                    }
                    break;
                case "PATCH":

                    using (var stream = httpWebRequest.GetRequestStream())
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            using (BinaryWriter sw = new BinaryWriter(ms))
                            {
                                sw.Write(System.Text.Encoding.GetEncoding(1252).GetBytes(sb.ToString()));
                                ms.WriteTo(stream);
                            }
                        }
                    }
                    break;
                // Any other method, GET included, reads the response without writing a body.
                default:
                    return GetWebResponse(httpWebRequest, out httpStatusCode);
            }

            return GetWebResponse(httpWebRequest, out httpStatusCode);
        }
        /// <summary>
        /// Returns a pair whose key is the status name, a '§' and the raw header block, e.g.
        /// "OK§Content-Type: text/html...", and whose value is the body text. If reading the body
        /// throws, the key is the status name alone and the value is empty; GetResponse itself
        /// throws WebException for error status codes, outside that try.
        /// </summary>
        public static KeyValuePair<string, string> GetWebResponse(HttpWebRequest httpWebRequest, out HttpStatusCode httpStatusCode)
        {

            ServicePointManager.ServerCertificateValidationCallback += (sender, cert, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;

            using (HttpWebResponse webResponse = (HttpWebResponse)httpWebRequest.GetResponse())
            {
                httpStatusCode = webResponse.StatusCode;
                var webHeaderCollection = webResponse.Headers;

                try
                {
                    var receiveStream = webResponse.GetResponseStream();
                    using (StreamReader readStream = new StreamReader(receiveStream))
                    {
                        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                        char[] read = new char[256];
                        // Reads in 256-character chunks until Read returns 0 at the end of the
                        // stream.
                        int count = readStream.Read(read, 0, 256);
                        while (count > 0)
                        {
                            stringBuilder.Append(read, 0, count);
                            count = readStream.Read(read, 0, 256);
                        }
                        readStream.Close();
                        return new KeyValuePair<string, string>(httpStatusCode.ToString() + "§" + webHeaderCollection?.ToString(), stringBuilder.ToString());
                    }
                }
                catch
                {
                    return new KeyValuePair<string, string>(httpStatusCode.ToString(), string.Empty);
                }
            }
        }
        #endregion

        /// <summary>
        /// Does nothing unless Enabled is Yes; otherwise every step runs inside one try so that any
        /// failure goes to the shared error handling at the end.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {

            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string _password = "";
                    // Both sources are decrypted with TripleDES using the key from Globals, so
                    // either must hold encrypted text.
                    if (PasswordBinding.Get(context) == null)
                    {
                        _password = Cryptography.Decrypt.TripleDES(Password, Classes.Globals.GetString(Classes.Globals.lsb));
                    }
                    else
                    {
                        _password = Cryptography.Decrypt.TripleDES(PasswordBinding.Get(context), Classes.Globals.GetString(Classes.Globals.lsb));
                    }

                    string _username = username.Get(context);
                    KeyValuePair<string,string> authHeader = new KeyValuePair<string, string>("", "");
                    // The Basic value is base64 of "user:password" in the system default encoding,
                    // e.g. user a and password b give "YTpi". With no username the pair is
                    // default, so its key and value are null.
                    if (!string.IsNullOrEmpty(_username))
                    {
                        authHeader = new KeyValuePair<string, string>("Basic", Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(_username +":"+ _password)));
                    }
                    else
                    {
                        authHeader = new KeyValuePair<string, string>();
                    }


                    string action = this.url.Get(context);
                    string UploadFullPath = Filename.Get(context);
                    // Keeps the text after the last backslash, so C:\in\a.txt gives a.txt and a
                    // path with no backslash is used whole.
                    string filename = UploadFullPath.Split('\\')[UploadFullPath.Split('\\').Length - 1];

                    // Reads the whole file into one array sized from the stream length before
                    // anything is sent.
                    FileStream fileStreamT = new FileStream(UploadFullPath, FileMode.Open, FileAccess.Read);

                    byte[] bytes = new byte[fileStreamT.Length];
                    fileStreamT.Read(bytes, 0, bytes.Length);
                    fileStreamT.Close();

                    // Two form entries: a text field "name" with value "file", and the file part
                    // under key "file" carrying the bytes, filename and content type.
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    dict.Add("name", "file");
                    dict.Add("file", new Classes.FormUpload.FileParameter(bytes, filename, "multipart/form-data"));

                    // The returned response is read here and closed once its body has been taken.
                    HttpWebResponse webResponse = FormUpload.MultipartFormDataPost(action, "Flowster", dict, authHeader);

                    // Added after the upload has returned, so it cannot affect this request, only
                    // later ones in the process.
                    ServicePointManager.ServerCertificateValidationCallback +=
                (sender, cert, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;

                    var outputs = new StreamReader(webResponse.GetResponseStream()).ReadToEnd();
                    webResponse.Close();

                    #region Response Headers
                    Dictionary<string, string> headers = new Dictionary<string, string>();
                    try
                    {
                        // Each CRLF-separated header line is split at ": " and its first two parts
                        // become key and value, e.g. "Content-Length: 12" gives Content-Length →
                        // 12. A line without ": " throws, and the catch then outputs an empty
                        // dictionary.
                        headers = webResponse.Headers.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Split(new[] { ": " }, StringSplitOptions.None)).ToDictionary(x => x[0], x => x[1]);
                        OutputHeaders.Set(context, headers);
                    }
                    catch (Exception ex)
                    {
                        // A header parsing failure is only tracked; the upload still counts as
                        // succeeded and the body and status are still output.
                        TrackData("Response Haeder Error:", ex.Message, context);
                        OutputHeaders.Set(context, new Dictionary<string, string>());
                    }

                    // When header parsing failed, headers is still the empty dictionary, so the
                    // header loop logs nothing.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Response", "Upload successfully", context);
                        TrackData("Response", outputs, context);

                        foreach (KeyValuePair<string, string> h in headers)
                        {
                            TrackData("Headers", h.Key + ": " + h.Value, context);
                        }

                    }
                    #endregion

                    Output.Set(context, outputs);
                    OutputStatusCode.Set(context, ((int)webResponse.StatusCode).ToString());


                }
                catch (Exception ex)
                {
                    // Any failure above, such as a missing file or a failed request, lands here;
                    // outputs set before the failure keep their values. The message quotes
                    // ex.Message and, when present, the full text of the inner exception.
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error = error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + error, context);
                    // Without StopOnError the workflow continues and the tracked error is the only
                    // record of the failure.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}

/*
 * Defines a workflow activity that sends one HTTP request and publishes the response body, status
 * code and headers as output arguments. Execute resolves the designer-set collections and
 * arguments, decrypts the stored passwords, substitutes them into the body, header values and
 * attribute values, builds the form parameters and optional Basic credentials, then blocks on
 * SendHTTPRequestAsync. That method creates a fresh HttpClient over one static handler shared by
 * every instance, shapes the query string or request content according to the method, and merges
 * response and content headers into one dictionary. Failures are logged through TrackData and
 * rethrown only when StopOnError is Yes, and password values are masked in the body and headers
 * logged when TrackOutputs is Yes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Designers;
using RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Diagnostics;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities.Expressions;
using System.Activities.Validation;
using System.ComponentModel;
using System.Activities.DynamicUpdate;
using System.Windows;
using Microsoft.VisualBasic.Activities;
using System.IO.Compression;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Net.Security;
using RALVIDOR.Helpers.Cryptography;
using System.Threading.Tasks;
using System.Net;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Activities
{
    /// <summary>
    /// C# Class - HTTP Activity
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.next_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Communication")]
    [ShowInToolbox(true)]
    [DisplayName("Http Request V2")]
    [CustomDescriptionAttribute("Sends a Http request with either POST/GET/PUT/PATCH/DELETE/HEAD/OPTIONS methods and outputs the result")]
    [Designer(typeof(httpDesigner))]
    public sealed class httpV2 : RALVIDORActivityBase
    {
        /// <summary>
        /// One handler shared by every instance and every call; its callback accepts a server
        /// certificate only when SslPolicyErrors is None, so any chain or name error fails the
        /// request with an HttpRequestException.
        /// </summary>
        static readonly HttpClientHandler _httpClientHandler = new HttpClientHandler
        {
            ServerCertificateCustomValidationCallback = (sender, cert, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None
        };
        /// <summary>
        /// Sets the defaults a newly created activity starts with: POST as the method, a 120 second
        /// timeout and empty Attributes, Headers and Passwords collections.
        /// </summary>
        public httpV2()
        {
            this.method = HttpMethodListEditor.HttpMethodList.POST.ToString();
            Attributes = new ObservableCollection<NameValuePair>();
            Passwords = new ObservableCollection<NamePasswordPair>() { };
            Timeout = 120;
            HeadersValue = new ObservableCollection<NameValuePair>();
        }

        /// <summary>
        /// Passed to the request unchanged, except that a GET with parameters gets "?" plus the
        /// encoded query appended to it.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("URL")]
        [Description("Enter URL where to submit the request")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> url { get; set; }

        [Category("Parameters")]
        [DisplayName("Method")]
        [Description("Choose Method used to send the request")]
        [Browsable(true)]
        [DefaultValue(HttpMethodListEditor.HttpMethodList.POST)]
        [Editor(typeof(HttpMethodListEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> method { get; set; }

        [Category("Basic Authentication")]
        [DisplayName("Domain")]
        [Description("Enter Domain for authentication")]
        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> domain { get; set; }

        /// <summary>
        /// Whole seconds, applied as HttpClient.Timeout; expiry surfaces as a TaskCanceledException
        /// and sets OutputStatusCode to "Timeout". A value of 0 makes the HttpClient.Timeout setter
        /// throw, so the request is never sent and the outer catch handles it.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Timeout")]
        [Description("Enter the number of seconds to wait for the request")]
        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<uint> Timeout { get; set; }

        /// <summary>
        /// Names from Passwords are substituted first, in both the $using:name and ${using:name}
        /// forms; any using markers left over are then resolved from workflow variables.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("BodyFormatted")]
        [Description("Enter content to be written in the file. Use $using:variableName for external workflow variables/arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string BodyStringUsing { get; set; }

        [Category("Basic Authentication")]
        [DisplayName("Username")]
        [Description("Enter Username for authentication")]
        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> username { get; set; }

        /// <summary>
        /// When this is non-empty, Attributes are ignored entirely, not merged. "a,1|b,2" yields
        /// the pairs (a,1) and (b,2); an item without a comma, such as "c", is skipped, and "d,4,5"
        /// keeps only (d,4).
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Dynamic Parameters")]
        [Description("Insert the parameters you want to send with the request. The values entered override the ones inserted in the 'Attributes' parameter. Input example: 'variableName,variableValue|variableName2,variableValue2'")]
        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> dynamicParameters { get; set; }

        /// <summary>
        /// Stored encrypted and decrypted with TripleDES at run time; used only when
        /// PasswordBinding evaluates to null.
        /// </summary>
        [Category("Basic Authentication")]
        [Browsable(true)]
        [Description("Enter the password for the username provided")]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        [Category("Basic Authentication")]
        [Browsable(true)]
        [Description("Bind to a variable containing the encrypted password. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// A value containing "[name]" for a Passwords entry is replaced as a whole by that
        /// decrypted password, not just the bracketed part; the first matching entry wins.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Attributes")]
        [Description("Insert the parameters you want to send with the request")]
        [Browsable(true)]
        [DefaultValue("")]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> Attributes { get; set; }

        /// <summary>
        /// A Content-Type entry is not sent as a request header but becomes the media type of the
        /// body; "[name]" inside other values is replaced in place by the matching decrypted
        /// password.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Headers")]
        [Description("Insert the headers you want to send with the request")]
        [Browsable(true)]
        [DefaultValue("")]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> HeadersValue { get; set; }

        /// <summary>
        /// Each entry's Password is preferred over its PasswordBinding; both are decrypted, and an
        /// entry with neither maps to an empty string.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [Description("Specify the names and values for the password variables used in the body vis ${using:variable}")]
        [DisplayName("Passwords")]
        [Editor(typeof(MultiPasswordsEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NamePasswordPair> Passwords { get; set; }

        /// <summary>
        /// Holds the response body on success, or the exception message or timeout text on failure.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs server response")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// The HttpStatusCode enum name, such as "OK" for 200 or "NotFound" for 404, or the literal
        /// "Error" or "Timeout" on failure.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status Code")]
        [Description("Outputs the response status code")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputStatusCode { get; set; }

        /// <summary>
        /// Multi-valued headers are joined with commas; content headers overwrite response headers
        /// of the same name.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Headers")]
        [Description("Outputs the response headers")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string, string>> OutputHeaders { get; set; }

        /// <summary>
        /// Builds and sends one request and returns the body, merged headers and status code;
        /// transport errors and timeouts propagate to the caller.
        /// </summary>
        private async Task<(string Response, Dictionary<string, string> Headers, System.Net.HttpStatusCode StatusCode)> SendHTTPRequestAsync(List<KeyValuePair<string, string>> data, List<NameValuePair> headers, string body, string method, string requestUrl, NetworkCredential credentials, uint timeout)
        {
            // A new client per call keeps DefaultRequestHeaders per request, so headers and
            // credentials from one execution never carry over to the next, while connections come
            // from the shared handler.
            var client = new HttpClient(_httpClientHandler);
            client.Timeout = TimeSpan.FromSeconds(timeout);
            string defaultContentType = "application/x-www-form-urlencoded";
            // Always sent; a user Accept header is added next to it rather than replacing it.
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("*/*"));

            if (headers != null)
            {
                foreach (var header in headers)
                {
                    // Content-Type cannot be set on the request's default headers, so it is held
                    // back and applied to the StringContent below.
                    if (string.Equals(header.Name, "Content-Type", StringComparison.OrdinalIgnoreCase))
                    {
                        defaultContentType = header.Value;
                    }
                    else
                    {
                        client.DefaultRequestHeaders.TryAddWithoutValidation(header.Name, header.Value);
                    }
                }
            }

            if (credentials != null)
            {
                // Only the user name and password are encoded, never the domain; for user "u" and
                // password "p", "u:p" becomes "dTpw".
                var authValue = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(credentials.UserName + ":" + credentials.Password));
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", authValue);
            }

            var queryString = string.Empty;
            // Only GET carries parameters in the query; for example (q,"a b") becomes "?q=a+b".
            // Methods such as DELETE or HEAD send neither a query nor a body.
            if (method == "GET" && data != null && data.Count > 0)
            {
                queryString = "?" + string.Join("&", data.Select(x => $"{WebUtility.UrlEncode(x.Key)}={WebUtility.UrlEncode(x.Value)}"));
                requestUrl += queryString;
            }

            var requestMessage = new HttpRequestMessage(new HttpMethod(method), requestUrl);

            // Body precedence: a non-empty body string is sent as it is, otherwise the parameters
            // are form-encoded, otherwise an empty body is sent, always with the chosen content
            // type and UTF-8.
            if (method == "POST" || method == "PUT" || method == "PATCH")
            {
                StringContent content = null;
                if (!string.IsNullOrEmpty(body))
                {
                    content = new StringContent(body, System.Text.Encoding.UTF8, defaultContentType);
                }
                else if (data != null && data.Count > 0)
                {
                    content = new StringContent(string.Join("&", data.Select(x => $"{WebUtility.UrlEncode(x.Key)}={WebUtility.UrlEncode(x.Value)}")), System.Text.Encoding.UTF8, defaultContentType);
                }
                else
                {
                    content = new StringContent(string.Empty, System.Text.Encoding.UTF8, defaultContentType);
                }
                requestMessage.Content = content;
            }

            var response = await client.SendAsync(requestMessage);
            var responseString = await response.Content.ReadAsStringAsync();
            // Response headers arrive with unique names, so ToDictionary cannot meet duplicate
            // keys; content headers are added afterwards by indexer so they can overwrite.
            var headerss = response.Headers.ToDictionary(h => h.Key, h => string.Join(",", h.Value));
            foreach (var contentHeader in response.Content.Headers)
            {
                headerss[contentHeader.Key] = string.Join(",", contentHeader.Value);
            }
            return (responseString, headerss, response.StatusCode);
        }

        /// <summary>
        /// Does nothing, and sets no outputs, unless Enabled is Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var nvp = OverwriteAttribute(context, Attributes);
                    var headersValue = OverwriteAttribute(context, HeadersValue);
                    // Drops only entries that repeat both name and value; two headers with the
                    // same name but different values are both kept and both sent.
                    headersValue = headersValue.GroupBy(pair => new { pair.Name, pair.Value }).Select(group => group.First()).ToList();
                    var passesOver = OverwritePasswordAttributes(context, Passwords);
                    var dicPasses = new Dictionary<string, string>();
                    var bodyReq = "";
                    var bodyLog = "";
                    // Decrypts each password once into a lookup by name; a duplicate name makes
                    // Add throw, which the outer catch turns into a logged error.
                    passesOver.ForEach(x =>
                    {
                        string de = "";
                        if (!string.IsNullOrWhiteSpace(x.Password))
                        {
                            de = Decrypt.TripleDES(x.Password, Globals.GetString(Globals.lsb));
                        }
                        else if (!string.IsNullOrWhiteSpace(x.PasswordBinding))
                        {
                            de = Decrypt.TripleDES(x.PasswordBinding, Globals.GetString(Globals.lsb));
                        }
                        dicPasses.Add(x.Name, de);
                    });
                    // bodyReq gets the real passwords and bodyLog gets "*****"; workflow variables
                    // are resolved only in bodyReq, so the logged body shows those markers as
                    // written.
                    if (!string.IsNullOrEmpty(this.BodyStringUsing))
                    {
                        bodyReq = this.BodyStringUsing;
                        bodyLog = this.BodyStringUsing;
                        foreach (var att in dicPasses)
                        {
                            bodyReq = bodyReq.Replace("$using:" + att.Key, att.Value);
                            bodyLog = bodyLog.Replace("$using:" + att.Key, "*****");
                            bodyReq = bodyReq.Replace("${using:" + att.Key + "}", att.Value);
                            bodyLog = bodyLog.Replace("${using:" + att.Key + "}", "*****");
                        }
                        if (bodyReq.Contains("$using:") || bodyReq.Contains("${using:"))
                        {
                            bodyReq = InlineScriptDialog.RemoveUsingPrefix(bodyReq, out HashSet<string> detectedVars);
                            bodyReq = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, bodyReq, detectedVars);
                        }
                    }
                    string pswdNotEncrypted = "";
                    // A bound PasswordBinding takes precedence over the design-time Password.
                    if (PasswordBinding.Get(context) == null)
                        pswdNotEncrypted = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    else
                        pswdNotEncrypted = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));

                    // The header entries are updated in place, so the substituted values are both
                    // logged (masked) and sent.
                    foreach (var nhv in headersValue)
                    {
                        foreach (var nvp1 in dicPasses)
                        {
                            if (nhv.Value.Contains("[" + nvp1.Key + "]"))
                            {
                                nhv.Value = nhv.Value.Replace("[" + nvp1.Key + "]", nvp1.Value);
                            }
                        }
                    }
                    var nv = new List<KeyValuePair<string, string>>();
                    // Attribute values are read from nvp; if a value throws, for example a null
                    // value on Contains, the catch discards the attributes not yet added.
                    if (dynamicParameters.Get(context) == null || dynamicParameters.Get(context) == string.Empty)
                    {
                        try
                        {
                            foreach (var x in nvp)
                            {
                                var value = x.Value;
                                foreach (var nvp1 in dicPasses)
                                {
                                    if (x.Value.Contains("[" + nvp1.Key + "]"))
                                    {
                                        value = nvp1.Value;
                                        break;
                                    }
                                }
                                nv.Add(new KeyValuePair<string, string>(x.Name, value));
                            }
                        }
                        catch { }
                    }
                    else
                    {
                        foreach (var item in dynamicParameters.Get(context).Split('|'))
                        {
                            try
                            {
                                var arg = item.Split(',');
                                nv.Add(new KeyValuePair<string, string>(arg[0], arg[1]));
                            }
                            catch { }
                        }
                    }
                    TrackData("", "parameters to send: " + nv.Count, context);
                    NetworkCredential credd = null;
                    // Credentials are built unless the user name is exactly the empty string; the
                    // domain goes into NetworkCredential but not into the Basic header.
                    if (username.Get(context) != string.Empty)
                    {
                        credd = new NetworkCredential(username.Get(context), pswdNotEncrypted, domain.Get(context));
                    }
                    TrackData("", "listening for result, please wait..", context);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (var item in headersValue)
                        {
                            var logValue = item.Value;
                            foreach (var item1 in dicPasses)
                            {
                                // Empty passwords are skipped because Replace with an empty old
                                // value throws, and Contains("") would always match.
                                if (!string.IsNullOrEmpty(item1.Value) && logValue.Contains(item1.Value))
                                {
                                    logValue = logValue.Replace(item1.Value, "*****");
                                }
                            }
                            TrackData("Send Header", "Key: " + item.Name + " Value: " + logValue, context);
                        }
                        TrackData("Send Body", bodyLog, context);
                    }
                    try
                    {
                        // Call the async method and wait for the result
                        var result = Task.Run(() => SendHTTPRequestAsync(nv, headersValue.ToList(), bodyReq, method.Get(context), url.Get(context), credd, Timeout.Get(context))).GetAwaiter().GetResult();
                        var response = result.Response;
                        var headers = result.Headers;
                        var statusCode = result.StatusCode;
                        // Formats the headers as "Key: Value" lines for the log only; the output
                        // argument gets the dictionary itself.
                        var headerString = new System.Text.StringBuilder();
                        foreach (var kvp in headers)
                        {
                            headerString.AppendLine($"{kvp.Key}: {kvp.Value}");
                        }
                        Output.Set(context, response);
                        OutputStatusCode.Set(context, statusCode.ToString());
                        OutputHeaders.Set(context, headers);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output", response, context);
                            TrackData("OutputStatusCode", statusCode.ToString(), context);
                            TrackData("OutputHeaders", headerString.ToString(), context);
                        }
                    }
                    catch (HttpRequestException ex)
                    {
                        // The outputs are set before rethrowing, so they still hold the message if
                        // StopOnError is No and the workflow continues.
                        Output.Set(context, ex.Message);
                        OutputStatusCode.Set(context, "Error");
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output", ex.Message, context);
                            TrackData("OutputStatusCode", "Error", context);
                        }
                        throw;
                    }
                    catch (TaskCanceledException)
                    {
                        // For the default of 120 this reads "Request timed out after 120 seconds";
                        // it is rethrown as a plain Exception, so the outer catch wraps it again.
                        string msg = $"Request timed out after {Timeout.Get(context)} seconds";
                        Output.Set(context, msg);
                        OutputStatusCode.Set(context, "Timeout");
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output", msg, context);
                            TrackData("OutputStatusCode", "Timeout", context);
                        }
                        throw new Exception(msg);
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from preparation as well as rethrown request errors,
                    // appending the inner exception text when present; with StopOnError not Yes
                    // the error is only logged and the activity completes normally.
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", string.Concat("Error : ", msg), context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(msg);
                }
            }
        }
    }
}

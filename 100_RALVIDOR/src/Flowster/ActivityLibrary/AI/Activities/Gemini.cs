/*
 * Runs one text-generation request from a workflow activity. The prompt has its inline-script
 * variables filled in from the context, and any local files listed in FilePaths are read and
 * appended to it. The result is sent as JSON by POST to the model's generateContent endpoint, with
 * the decrypted API key in the URL. SendHTTPRequest writes the UTF-8 body and hands the request to
 * GetWebResponse, which returns the status code and headers joined by '§' as the key and the raw
 * body as the value. Execute splits that key apart, takes the first candidate's text from the
 * JSON, and sets the out arguments and tracking data.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.AI.Designers;
using RALVIDOR.Flowster.ActivityLibrary.AI.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ActivityLibrary.AI.Activities
{
    [ActivityTreePath("Flowster Solutions/AI/Gemini")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.gemini.png")]
    [DisplayName("Gemini")]
    [CustomDescription("Enables the use of AI for transformations, processing, etc.")]
    [Designer(typeof(GeminiDesigner))]
    [ShowInToolbox(true)]
    public sealed class Gemini : RALVIDORActivityBase
    {
        /// <summary>
        /// Inserted verbatim between the models path and ":generateContent" in the request URL, so
        /// gemini-2.5-flash produces ".../models/gemini-2.5-flash:generateContent".
        /// </summary>
        [DisplayName("Model")]
        [Category("Chat")]
        [Description("Gemini model name (e.g. gemini-2.5-flash, gemini-pro). List of all available models https://ai.google.dev/gemini-api/docs/models?hl=de")]
        [Browsable(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public string Model { get; set; } = "gemini-pro"; 

        [DisplayName("Prompt")]
        [Category("Chat")]
        [Description("Prompt for Gemini")]
        [Browsable(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public string Prompt { get; set; }

        [DisplayName("Role")]
        [Category("Chat")]
        [Description("Choose a role")]
        [DefaultValue("user")]
        [Browsable(true)]
        [Editor(typeof(ChatGPTRoleEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> Role { get; set; }

        /// <summary>
        /// Expected in encrypted form. Execute decrypts it with TripleDES only when ApiTokenBinding
        /// evaluates to null.
        /// </summary>
        [DisplayName("API Key")]
        [Category("Authentication")]
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        [Description("Gemini API Key")]
        [ShowDropDown(true)]
        public InArgument<string> ApiKey { get; set; }

        /// <summary>
        /// Takes precedence over ApiKey whenever its value is non-null, and is decrypted with the
        /// same TripleDES key.
        /// </summary>
        [DisplayName("API Token Binding")]
        [Category("Authentication")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Description("")]
        [ShowDropDown(true)]
        public InArgument<string> ApiTokenBinding { get; set; }

        /// <summary>
        /// A plain string rather than an argument, so no expression is evaluated here. Execute
        /// splits it on ';', trims each entry, drops blank ones and skips paths that do not exist.
        /// </summary>
        [DisplayName("File Paths")]
        [Category("Chat")]
        [Description("Optional: Semicolon-separated list of file paths to send as context. The path must be entered like <drive>:\\\\<folder>\\\\<file1>;<drive>:\\\\<folder>\\\\<file2>. Model must support files!")]
        [Browsable(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public string FilePaths { get; set; }

        /// <summary>
        /// Receives the first candidate's text, or the whole raw response body when that JSON path
        /// is absent.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs server response")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Holds the HttpStatusCode enum name, such as "OK", not the numeric code.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status Code")]
        [Description("Outputs the response status code")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<string> OutputStatusCode { get; set; }

        /// <summary>
        /// Built by splitting each header line of the response at ": " into name and value.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Headers")]
        [Description("Outputs the response headers")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<Dictionary<string, string>> OutputHeaders { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When the activity is disabled nothing runs and no output argument is set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var prompt = Prompt;

                    var lstUsingNames = new HashSet<string>();
                    // RemoveUsingPrefix fills lstUsingNames, and the next call needs that set to
                    // substitute the variables' values from the context, so the two calls must
                    // stay in this order.
                    prompt = InlineScriptDialog.RemoveUsingPrefix(prompt, out lstUsingNames, false);
                    prompt = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, prompt, lstUsingNames, false);

                    var filePathsStr = FilePaths;
                    List<string> filePaths = null;
                    if (!string.IsNullOrWhiteSpace(filePathsStr))
                    {
                        // For " C:\a.txt; ;C:\b.txt;" the split drops the trailing empty entry and
                        // the Where removes the whitespace-only one, leaving two paths.
                        filePaths = filePathsStr.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                                                         .Select(f => f.Trim())
                                                         .Where(f => !string.IsNullOrWhiteSpace(f))
                                                         .ToList();
                    }

                    // Load files content
                    var fileContents = "";
                    if (filePaths != null && filePaths.Count > 0)
                    {
                        var sb = new StringBuilder();
                        foreach (var filePath in filePaths)
                        {
                            // Each existing file adds a header line with its file name, then its
                            // full text as read by File.ReadAllText.
                            if (File.Exists(filePath))
                            {
                                sb.AppendLine("\n--- Datei: " + Path.GetFileName(filePath) + " ---\n"); 
                                sb.AppendLine(File.ReadAllText(filePath));
                            }
                        }
                        fileContents = sb.ToString();
                    }

                    // Append file contents to prompt
                    if (!string.IsNullOrWhiteSpace(fileContents))
                    {
                        // A blank line separates the user's prompt from the appended file block.
                        prompt = prompt + "\n\n" + fileContents;
                    }

                    var apiToken = "";

                    // Both branches use the same decryption key from Globals; only the source of
                    // the ciphertext differs.
                    if (ApiTokenBinding.Get(context) == null) { apiToken = Decrypt.TripleDES(ApiKey.Get(context), RALVIDOR.Flowster.ActivityLibrary.AI.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.AI.Classes.Globals.lsb)); }
                    else { apiToken = Decrypt.TripleDES(ApiTokenBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.AI.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.AI.Classes.Globals.lsb)); }

                    // The key travels as the "key" query parameter rather than in a header.
                    var apiUrl = "https://generativelanguage.googleapis.com/v1beta/models/" + Model + ":generateContent?key=" + apiToken;


                    // Serializes to {"contents":[{"parts":[{"text":prompt}]}]}, a single turn with
                    // no role field.
                    var body = JsonConvert.SerializeObject(new
                    {
                        contents = new object[]
                        {
                            new {
                                    parts = new object[]
                                    {
                                        new { text = prompt }
                                    }
                            }
                        }
                    });


                    // The Content-Type entry is mapped onto the request's ContentType property
                    // inside SendHTTPRequest. The timeout of 60 seconds becomes 60000 ms.
                    var response = SendHTTPRequest(new List<KeyValuePair<string, string>>(new[]{
                                new KeyValuePair<string, string>("Content-Type", "application/json"),
                        }
                    ), body, "POST", apiUrl, out HttpStatusCode httpStatusCode, 60);


                    // The key has the form "<status name>§<header text>", so index 0 is the status
                    // name.
                    var responseStatusCode = response.Key.Split('§')[0];
                    // Line breaks in the header text become '#' and the text is split on '#' with
                    // empty entries removed. Each line is then split at ": ", so "Server: x"
                    // becomes the entry Server → x.
                    var responseHeaders = response.Key.Split('§')[1].Replace(Environment.NewLine, "#").Split(new[] { "#" }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Split(new[] { ": " }, StringSplitOptions.None)).ToDictionary(x => x[0], x => x[1]);

                    // Each null-conditional step yields null when a node is missing, and ?? then
                    // falls back to the raw body. JObject.Parse still requires the body to be a
                    // JSON object.
                    var responseText = Newtonsoft.Json.Linq.JObject.Parse(response.Value)["candidates"]?[0]?["content"]?["parts"]?[0]?["text"]?.ToString() ?? response.Value;

                    Output.Set(context, responseText);
                    OutputStatusCode.Set(context, responseStatusCode);
                    OutputHeaders.Set(context, responseHeaders);

                    // With tracking on, the raw body and the full header text are recorded;
                    // otherwise only the extracted text is.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", response.Value, context);
                        TrackData("OutputStatusCode", response.Key.Split('§')[0], context);
                        TrackData("OutputHeaders", response.Key.Split('§')[1], context);
                    }
                    else
                    {
                        TrackData("Output", responseText, context);
                    }
                }
                catch (Exception ex)
                {
                    // The message is recorded before the bare throw rethrows the exception with
                    // its stack trace intact.
                    TrackData("Error", ex.Message, context);
                    throw;
                }
            }
        }

        private static KeyValuePair<string, string> SendHTTPRequest(List<KeyValuePair<string, string>> headers, string body, string method, string url, out HttpStatusCode httpStatusCode, uint timeout)
        {
            var sb = new StringBuilder();
            sb.Append(body);
            // ServicePointManager is process-wide, so this TLS 1.2 setting also applies to every
            // later request in the process.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            var httpRequest = (HttpWebRequest)WebRequest.Create(url);
            httpRequest.Method = method;
            httpRequest.Accept = "*/*";
            httpRequest.ContentType = "application/json";

            if (headers != null && headers.Count > 0)
            {
                foreach (var headerPair in headers)
                {
                    // HttpWebRequest rejects Content-Type when it is added through Headers.Add, so
                    // it has to be set through the ContentType property.
                    if (headerPair.Key.Equals("Content-Type", System.StringComparison.OrdinalIgnoreCase))
                    {
                        httpRequest.ContentType = headerPair.Value;
                    }
                    else
                    {
                        httpRequest.Headers.Add(headerPair.Key, headerPair.Value);
                    }
                }
            }
            // timeout is given in seconds and HttpWebRequest.Timeout expects milliseconds.
            httpRequest.Timeout = ((int)timeout) * 1000;
            using (var stream = httpRequest.GetRequestStream())
            {
                using (var memStream = new MemoryStream())
                {
                    using (var binaryWriter = new BinaryWriter(memStream))
                    {
                        // Code page 65001 is UTF-8, and GetBytes emits no byte-order mark.
                        // BinaryWriter.Write(byte[]) writes the raw bytes without a length prefix,
                        // and WriteTo copies them into the request stream.
                        binaryWriter.Write(Encoding.GetEncoding(65001).GetBytes(sb.ToString()));
                        memStream.WriteTo(stream);
                    }
                }
            }
            return GetWebResponse(httpRequest, out httpStatusCode);
        }

        /// <summary>
        /// GetResponse throws a WebException for non-success statuses, so error responses reach
        /// Execute's catch rather than returning here.
        /// </summary>
        public static KeyValuePair<string, string> GetWebResponse(HttpWebRequest httpWebRequest, out HttpStatusCode httpStatusCode)
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            using (var webResponse = (HttpWebResponse)httpWebRequest.GetResponse())
            {
                httpStatusCode = webResponse.StatusCode;
                var headers = webResponse.Headers;
                try
                {
                    using (var stream = webResponse.GetResponseStream())
                    {
                        using (var streamReader = new StreamReader(stream))
                        {
                            var stringBuilder = new StringBuilder();
                            char[] array = new char[256];
                            // Reads in 256-character chunks until Read returns 0 at the end of the
                            // stream.
                            var num = streamReader.Read(array, 0, 256);
                            while (num > 0)
                            {
                                stringBuilder.Append(array, 0, num);
                                num = streamReader.Read(array, 0, 256);
                            }
                            streamReader.Close();
                            var builder = stringBuilder.ToString();
                            // Headers are formatted by WebHeaderCollection.ToString as "Name:
                            // value" lines, which Execute later splits apart again.
                            var key = httpStatusCode.ToString() + "§" + headers?.ToString();

                            return new KeyValuePair<string, string>(key, builder);
                        }
                    }
                }
                catch
                {
                    // If reading the body fails, the key holds only the status name with no '§'
                    // and the value is empty.
                    return new KeyValuePair<string, string>(httpStatusCode.ToString(), string.Empty);
                }
            }
        }
    }
}

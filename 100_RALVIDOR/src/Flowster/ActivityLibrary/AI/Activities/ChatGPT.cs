/*
 * Sends one chat completion request to the OpenAI chat completions endpoint as a workflow
 * activity, and writes the reply, status and response headers to output arguments. Execute
 * resolves the prompt script, decrypts the API token and appends the text of any listed files. It
 * then serializes one message into a JSON body and passes it to SendHTTPRequest, which builds an
 * HttpWebRequest and hands it to GetWebResponse. GetWebResponse packs the status and raw header
 * text into the returned pair's key, separated by '§', and puts the body in its value; Execute
 * splits that key apart again and pulls the reply text out of the JSON body. HTTP error replies
 * arrive as a WebException whose body is copied to the outputs before a general handler tracks the
 * error and rethrows only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.AI.Classes;
using RALVIDOR.Flowster.ActivityLibrary.AI.Designers;
using RALVIDOR.Flowster.ActivityLibrary.AI.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using System.Activities.Presentation.PropertyEditing;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.AI.Activities
{
    /// <summary>
    /// Enbables the usage of ChatGPT
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.ChatGPT_16.png"), DisplayName("ChatGPT"), CustomDescription("Enables the use of AI for transformations, processing, etc."), ActivityTreePath("Flowster Solutions/AI/ChatGPT"), Designer(typeof(AIDesigner)), ShowInToolbox(true)]
    public sealed class ChatGPT : RALVIDORActivityBase
    {
        /// <summary>
        /// Defaults apply to newly created activities. Model is a plain string that Execute reads
        /// directly, and Role starts as the name of the user entry in ChatGPTRoleEditor's list,
        /// converted implicitly from string to an InArgument.
        /// </summary>
        public ChatGPT()
        {
            Model = "gpt-4o-mini";
            Role = ChatGPTRoleEditor.ChatGPTRoleList.user.ToString();
        }
        #region Chat

        /// <summary>
        /// Choose an ai model
        /// </summary>
        [Category("Chat"), DisplayName("Model"), Description("Choose an ai model. The OpenAI API is powered by a diverse set of models with different capabilities and price points. Select a model from https://platform.openai.com/docs/models "), Browsable(true), Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor)), ShowDropDown(true)]
        public string Model { get; set; }

        /// <summary>
        /// Role
        /// </summary>
        [DefaultValue(ChatGPTRoleEditor.ChatGPTRoleList.user), Category("Chat"), DisplayName("Role"), Description("Choose a role"), Browsable(true), Editor(typeof(ChatGPTRoleEditor), typeof(ExtendedPropertyValueEditor)), ShowDropDown(true)]
        public InArgument<string> Role { get; set; }

        /// <summary>
        /// Set the prompt script
        /// </summary>
        [DefaultValue(""), Category("Chat"), DisplayName("Prompt"), Description(""), Browsable(true), ShowDropDown(true), Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string Prompt { get; set; }
        /// <summary>
        /// API Token
        /// </summary>
        [DefaultValue(""), Category("Authentication"), DisplayName("API Token"), Description(""), Browsable(true), ShowDropDown(true), Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ApiToken { get; set; }
        /// <summary>
        /// API Token binding
        /// </summary>
        [Category("Authentication"), DisplayName("API Token Binding"), Description(""), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ApiTokenBinding { get; set; }

        /// <summary>
        /// Enabled File Paths to send as Attachment to Chat GPT -> Image, etc.
        /// </summary>
        [Category("Chat"), DisplayName("File Paths"), Description("Optional: Semicolon-separated list of file paths to send as attachments to ChatGPT (e.g. for vision or context). The path must be entered like <drive>:\\<folder>\\<file1>;<drive>:\\<folder>\\<file2>. Model must support files!"), Browsable(true), ShowDropDown(true), Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string FilePaths { get; set; }
        #endregion
        #region Read-Only
        /// <summary>
        /// Receives the reply text taken from choices[0].message.content on success, or the raw
        /// error body when the server answers with an error status.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output"), Description("Outputs server response"), ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }
        /// <summary>
        /// Holds the HttpStatusCode enum name as text, for example "OK" for 200, rather than the
        /// numeric code.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output Status Code"), Description("Outputs the response status code"), ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputStatusCode { get; set; }
        /// <summary>
        /// Set only on success, from the header block that GetWebResponse packs after the '§'
        /// separator; error replies leave it unset.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output Headers"), Description("Outputs the response headers"), ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string, string>> OutputHeaders { get; set; }
        #endregion
        #region "Send HTTP Request"
        /// <summary>
        /// Sends a http request
        /// </summary>
        /// <param name="headers"></param>
        /// <param name="body"></param>
        /// <param name="method"></param>
        /// <param name="url"></param>
        /// <param name="httpStatusCode"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        private static KeyValuePair<string, string> SendHTTPRequest(List<KeyValuePair<string, string>> headers, string body, string method, string url, out HttpStatusCode httpStatusCode, uint timeout)
        {
            // A null body yields an empty string here, because StringBuilder.Append ignores a null
            // string.
            StringBuilder requestData = new StringBuilder();

            requestData.Append(body);

            // ServicePointManager is process-wide, so forcing TLS 1.2 here affects every later
            // request made through it.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Accept = "*/*";
            // These defaults can be overwritten by the header loop below: a provided
            // "Content-Type" header maps onto the ContentType property, which replaces the form
            // encoding set here.
            request.ContentType = "application/x-www-form-urlencoded";

            //Add provided headers
            if (headers != null && headers.Count > 0)
            {
                //Get all request properties that are matching with provided headers by name
                List<string> headerPropertyNames = headers.Select(g => g.Key.Replace("-", "").ToLower()).ToList();
                // Header names are matched to HttpWebRequest properties by dropping hyphens and
                // lowering case. "Content-Type" becomes "contenttype" and matches ContentType,
                // while "Authorization" finds no property and stays in fullHeaders.
                List<PropertyInfo> requestProperties = request.GetType().GetProperties().Where(a => headerPropertyNames.Contains(a.Name.ToLower())).ToList();
                //Get all provided headers that doesnt match with request properties
                List<string> fullHeaders = headers.Select(a => a.Key).ToList();
                //Assign headers
                foreach (PropertyInfo prop in requestProperties)
                {
                    KeyValuePair<string, string> header = headers.FirstOrDefault(a => a.Key.Replace("-", "").ToLower() == prop.Name.ToLower());
                    // A default pair means no provided header matched this property, so the
                    // property is left unchanged.
                    if (header.Equals(default(KeyValuePair<string, string>)))
                        continue;
                    //Assign value to request headers
                    prop.SetValue(request, header.Value);
                    //Remove 
                    fullHeaders.Remove(header.Key);
                }
                //Assign unmatched headers
                foreach (string prop in fullHeaders)
                {
                    KeyValuePair<string, string> header = headers.FirstOrDefault(a => a.Key.ToLower() == prop.ToLower());
                    if (header.Equals(default(KeyValuePair<string, string>)))
                        continue;
                    // Headers with no matching property go through the Headers collection, so for
                    // Execute this adds "Authorization: Bearer <token>".
                    request.Headers.Add(prop, header.Value);
                }
            }

            // Seconds are converted to milliseconds; Execute passes 60, giving a 60000 ms limit.
            request.Timeout = (int)timeout * 1000;
            //First create body stream
            switch (method)
            {
                // POST, PUT and PATCH each write the body as bytes; any other method sends no body
                // at all.
                case "POST":
                    // The stream is opened only after all headers and the timeout are set, because
                    // HttpWebRequest rejects header changes once writing has begun.
                    using (Stream stream = request.GetRequestStream())
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            using (BinaryWriter writer = new BinaryWriter(ms))
                            {
                                // BinaryWriter.Write(byte[]) writes the bytes without a length
                                // prefix, so the stream receives exactly the encoded text.
                                writer.Write(System.Text.Encoding.GetEncoding(65001).GetBytes(requestData.ToString()));
                                // Copies the buffered bytes to the request stream before the
                                // writer and memory stream are disposed.
                                ms.WriteTo(stream);
                            }
                        }
                    }
                    break;
                case "PUT":
                    using (Stream stream = request.GetRequestStream())
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            using (BinaryWriter writer = new BinaryWriter(ms))
                            {
                                writer.Write(System.Text.Encoding.GetEncoding(65001).GetBytes(requestData.ToString()));
                                ms.WriteTo(stream);
                            }
                        }
                    }
                    break;
                case "PATCH":
                    using (Stream stream = request.GetRequestStream())
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            using (BinaryWriter writer = new BinaryWriter(ms))
                            {
                                writer.Write(System.Text.Encoding.GetEncoding(65001).GetBytes(requestData.ToString()));
                                ms.WriteTo(stream);
                            }
                        }
                    }
                    break;
                default:
                    break;
            }

            // Fetching the response sends the request. The status comes back both through the out
            // parameter and inside the returned key.
            return GetWebResponse(request, out httpStatusCode);
        }

        /// <summary>
        /// Gets the web response, used by SendHTTPRequest.
        /// </summary>
        /// <param name="httpWebRequest"></param>
        /// <param name="httpStatusCode"></param>
        /// <returns></returns>
        public static KeyValuePair<string, string> GetWebResponse(HttpWebRequest httpWebRequest, out HttpStatusCode httpStatusCode)
        {
            // Sets TLS 1.2 again so callers that build their own request and call this method
            // directly still get it.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // For HttpWebRequest, an error status such as 401 or 429 makes GetResponse throw a
            // WebException instead of returning. That exception is not caught here, so this method
            // only sees successful replies and Execute handles the errors.
            using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
            {
                httpStatusCode = httpWebResponse.StatusCode;
                // Status and headers are captured before the body is read, so the catch below can
                // still report the status.
                var headers = httpWebResponse.Headers;
                try
                {
                    using (Stream responseStream = httpWebResponse.GetResponseStream())
                    {
                        using (StreamReader reader = new StreamReader(responseStream))
                        {
                            StringBuilder outputString = new StringBuilder();
                            // Read 256 charcters at a time.
                            Char[] read = new Char[256];
                            // Reads the body 256 characters at a time until Read returns 0,
                            // appending each chunk.
                            int charsRead = reader.Read(read, 0, 256);
                            while (charsRead > 0)
                            {
                                String str = new String(read, 0, charsRead);
                                outputString.Append(str);
                                charsRead = reader.Read(read, 0, 256);
                            }
                            reader.Close();
                            // The key joins the status name and the header text with '§', for
                            // example "OK§Content-Type: application/json\r\nServer: x\r\n\r\n".
                            // WebHeaderCollection.ToString writes one "Name: value" line per
                            // header and ends with a blank line.
                            return new KeyValuePair<string, string>(httpStatusCode.ToString() + "§" + Convert.ToString(headers), outputString.ToString());
                        }
                    }
                }
                catch
                {
                    // If reading the body fails, the key holds only the status name with no '§'
                    // part, and the value is empty.
                    return new KeyValuePair<string, string>(httpStatusCode.ToString(), "");
                }
            }
        }
        #endregion
        #region Execute
        /// <summary>
        /// Execute
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(System.Activities.NativeActivityContext context)
        {
            // Enabled and the other switches are compared against YesNo enum names as text. A
            // disabled activity does nothing and leaves its outputs untouched.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // run script
                    string json = Prompt;
                    HashSet<string> usings;
                    // The usings found while stripping the prefix feed the substitution step, so
                    // these two calls must stay in this order.
                    json = InlineScriptDialog.RemoveUsingPrefix(json, out usings);
                    json = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, json, usings);

                    string apiToken = "";
                    // A non-null binding wins over the token typed into the activity. Whichever is
                    // used must be stored encrypted, since both pass through TripleDES decryption
                    // with the same key from Globals.
                    if (ApiTokenBinding.Get(context) == null)
                        apiToken = Decrypt.TripleDES(ApiToken.Get(context), Globals.GetString(Globals.lsb));
                    else
                        apiToken = Decrypt.TripleDES(ApiTokenBinding.Get(context), Globals.GetString(Globals.lsb));
                    // This inner try exists to catch WebException and copy the error reply into
                    // the outputs; every other exception goes straight to the outer handler.
                    try
                    {
                        string filesInput = FilePaths;
                        List<string> files = null;
                        if (!string.IsNullOrWhiteSpace(filesInput))
                        {
                            // Entries are split on ';', trimmed, and blank ones dropped; for
                            // example "C:\a.txt; ;C:\b.txt" gives two paths.
                            files = filesInput.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                                              .Select(f => f.Trim())
                                              .Where(f => !string.IsNullOrWhiteSpace(f))
                                              .ToList();
                        }
                        string fileContent = "";
                        if (files != null && files.Count > 0)
                        {
                            var sb = new StringBuilder();
                            foreach (var filePath in files)
                            {
                                // Paths that do not exist are skipped without notice. Each
                                // existing file is read with File.ReadAllText and inlined after a
                                // line naming the file, so its content travels as text inside the
                                // prompt.
                                if (File.Exists(filePath))
                                {
                                    sb.AppendLine($"\n--- Datei: {Path.GetFileName(filePath)} ---\n");
                                    sb.AppendLine(File.ReadAllText(filePath));
                                }
                            }
                            fileContent = sb.ToString();
                        }
                        ChatGPTMessage message = new ChatGPTMessage();
                        // With no file text the prompt is sent as is; otherwise a blank line
                        // separates the prompt from the file text.
                        if (string.IsNullOrWhiteSpace(fileContent)) message.content = $"{json}";
                        else { message.content = $"{json}\n\n{fileContent}"; }
                         
                        // Only one message is built, so the request carries no earlier
                        // conversation; its role comes from the Role argument, "user" by default.
                        message.role = Role.Get(context);

                        ChatGPTResponseType responseType = new ChatGPTResponseType();
                        responseType.type = "json_object";

                        ChatGPTSimple request = new ChatGPTSimple();
                        request.model = Model;
                        request.messages = new List<ChatGPTMessage>();
                        request.messages.Add(message);

                        // Serializes the model and message list with Json.NET into the body sent
                        // below.
                        string requestBody = Newtonsoft.Json.JsonConvert.SerializeObject(request);

                        HttpStatusCode responseHttpStatusCode;
                        // Content-Type replaces the form encoding default through the ContentType
                        // property, and Authorization is added as a plain header; the call waits
                        // up to 60 seconds.
                        KeyValuePair<string, string> statusHeadersContent = SendHTTPRequest(
                            new List<KeyValuePair<string, string>>()
                            {
                                new KeyValuePair<string, string>("Content-Type", "application/json"),
                                new KeyValuePair<string, string>("Authorization", "Bearer " + apiToken)
                            },
                            requestBody,
                            "POST",
                            "https://api.openai.com/v1/chat/completions",
                            out responseHttpStatusCode,
                            60);

                        // Rebuilds a header dictionary from the text after '§'. Line breaks become
                        // '#', the text is split on '#', and each line is split on ": ", so
                        // "Server: x" gives key "Server" and value "x". The trailing blank line
                        // disappears through RemoveEmptyEntries.
                        Dictionary<string, string> headers = statusHeadersContent.Key.Split('§')[1].Replace(Environment.NewLine, "#").Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Split(new string[] { ": " }, StringSplitOptions.None)).ToDictionary(x => x[0], x => x[1]);
                        // The status text is the part before '§', the enum name such as "OK".
                        string sresponseHttpStatusCode = statusHeadersContent.Key.Split('§')[0];
                        // Takes the first choice's message content. A body without that path makes
                        // this throw, and the outer handler reports it.
                        string completion = JObject.Parse(statusHeadersContent.Value)["choices"][0]["message"]["content"].ToString();
                        completion = completion.Replace("\n", Environment.NewLine);
                        completion = completion.Replace("\r\n", Environment.NewLine);
                        Output.Set(context, completion);
                        OutputStatusCode.Set(context, sresponseHttpStatusCode);
                        OutputHeaders.Set(context, headers);

                        // With tracking on, the raw JSON body, the status text and the raw header
                        // text are tracked; otherwise only the extracted reply is.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output", statusHeadersContent.Value, context);
                            TrackData("OutputStatusCode", statusHeadersContent.Key.Split('§')[0], context);
                            TrackData("OutputHeaders", statusHeadersContent.Key.Split('§')[1], context);

                        }
                        else
                        {
                            TrackData("Output", completion, context);
                        }
                    }
                    catch (WebException webException)
                    {
                        // WebException.Response is null for failures with no reply, such as a
                        // timeout or a name lookup error. In that case nothing is copied and the
                        // exception is rethrown directly.
                        HttpWebResponse errorResponse = webException.Response as HttpWebResponse;
                        if (errorResponse != null)
                        {
                            using (Stream responseStream = errorResponse.GetResponseStream())
                            {
                                using (StreamReader reader = new StreamReader(responseStream))
                                {
                                    StringBuilder outputString = new StringBuilder();
                                    // Read 256 charcters at a time.
                                    Char[] read = new Char[256];
                                    // Uses the same chunked read as GetWebResponse, applied to the
                                    // error body.
                                    int charsRead = reader.Read(read, 0, 256);
                                    while (charsRead > 0)
                                    {
                                        String str = new String(read, 0, charsRead);
                                        outputString.Append(str);
                                        charsRead = reader.Read(read, 0, 256);
                                    }
                                    reader.Close();

                                    // The error status and body are written before rethrowing.
                                    // When StopOnError is No, the workflow continues with Output
                                    // holding the server's error text and OutputHeaders unset.
                                    OutputStatusCode.Set(context, errorResponse.StatusCode.ToString());
                                    Output.Set(context, outputString.ToString());

                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        TrackData("Output", Output.Get(context), context);
                                        TrackData("OutputStatusCode", OutputStatusCode.Get(context), context);
                                    }
                                }
                            }
                        }
                        // Rethrown so the outer handler tracks the error and decides whether to
                        // stop.
                        throw webException;

                    }
                }
                catch (Exception ex)
                {
                    // Builds the message from the exception text plus, when present, the inner
                    // exception's full ToString, which includes its stack trace.
                    string errorString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // The error is always tracked, under an empty name, whatever TrackOutputs
                    // says.
                    TrackData("", "Error : " + errorString, context);

                    // The error propagates only when StopOnError is Yes, as a new Exception
                    // carrying just the message text; otherwise the activity ends normally.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorString);
                    }
                }
            }
        }
        #endregion
    }
}

/*
 * Sends one chat request to the Anthropic Messages API from a workflow activity and exposes the
 * reply text, status code and headers as out arguments. Execute first builds the prompt by
 * expanding inline script variables and appending the text of any listed files. It then posts a
 * JSON body with the model, a fixed token limit and one message, using a decrypted key. On success
 * the reply is pulled from the response JSON and stored in outputs and tracking data. On any
 * exception the error, plus the server body for web errors, goes to tracking instead of being
 * rethrown.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using RALVIDOR.Flowster.ActivityLibrary.AI.ParameterEditors;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.ActivityLibrary.AI.Classes;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.AI.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.AI.Activities
{
    [ActivityTreePath("Flowster Solutions/AI/Anthropic")]
    [Designer(typeof(ClaudeDesigner))]
    [ShowInToolbox(true)]
    [CustomDescription("Enables the use of AI for transformations, processing, etc.")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.claude.png")]
    [DisplayName("Anthropic Claude")]
    public sealed class AnthropicClaude : RALVIDORActivityBase
    {
        /// <summary>
        /// A plain string rather than an argument, so it is not evaluated per run; Execute sends it
        /// unchanged as the model field of the request body.
        /// </summary>
        [Category("Chat")]
        [DisplayName("Model")]
        [Description("Claude model name (e.g. claude-3-opus-20240229). Select a model from https://docs.anthropic.com/en/docs/about-claude/models/overview")]
        [Browsable(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public string Model { get; set; } = "claude-3-opus-20240229";

        /// <summary>
        /// Execute sends this value as the anthropic-version header as entered; it is not derived
        /// from Model at run time.
        /// </summary>
        [Category("Chat")]
        [DisplayName("Model Version")]
        [Description("Claude model Version (Versioninfos under: https://docs.anthropic.com/en/docs/about-claude/models/overview")]
        [Browsable(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public string ModelVersion { get; set; } = "2023-06-01";

        [Category("Chat")]
        [DisplayName("Prompt")]
        [Description("Prompt for Claude")]
        [Browsable(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public string Prompt { get; set; }

        /// <summary>
        /// Evaluated at run time and used as the role of the only message in the request.
        /// </summary>
        [Category("Chat")]
        [DefaultValue("user")]
        [DisplayName("Role")]
        [Description("Choose a role")]
        [Browsable(true)]
        [Editor(typeof(ChatGPTRoleEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> Role { get; set; }

        /// <summary>
        /// Expected to hold an encrypted value: Execute decrypts it with TripleDES and uses it only
        /// when ApiTokenBinding evaluates to null.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("API Key")]
        [Description("Anthropic API Key")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ApiKey { get; set; }

        [Category("Authentication")]
        [DisplayName("API Token Binding")]
        [Description("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ApiTokenBinding { get; set; }

        /// <summary>
        /// Read directly as a string and split on semicolons in Execute; files that do not exist
        /// are skipped without error.
        /// </summary>
        [Category("Chat")]
        [DisplayName("File Paths")]
        [Description("Optional: Semicolon-separated list of file paths to send as context. The path must be entered like <drive>:\\\\<folder>\\\\<file1>;<drive>:\\\\<folder>\\\\<file2>. Model must support files!")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string FilePaths { get; set; }

        /// <summary>
        /// Receives the extracted reply text, or the whole response body when no text field is
        /// found.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs server response")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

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

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the enum's string form, so any other value makes the
            // activity do nothing and leaves every output unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var content = Prompt;

                    // The namespaces collected here are passed to the next call, so the prefix
                    // must be removed before variables are replaced.
                    content = InlineScriptDialog.RemoveUsingPrefix(content, out var namespaces, false);

                    // Replace using variables with their values
                    content = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, content, namespaces, false);

                    // Fetch the decrypted ApiKey and ApiTokenBinding
                    var key = "";

                    // A binding that evaluates to null falls back to ApiKey; otherwise the binding
                    // wins even when ApiKey is also set.
                    if (ApiTokenBinding.Get(context) == null)
                        key = Decrypt.TripleDES(ApiKey.Get(context), Globals.GetString(Globals.lsb));
                    else
                        key = Decrypt.TripleDES(ApiTokenBinding.Get(context), Globals.GetString(Globals.lsb));

                    // Parse and validate file paths
                    var filePaths = FilePaths;
                    List<string> filePathsList = null;
                    if (!string.IsNullOrWhiteSpace(filePaths))
                    {
                        // For example "C:\a.txt; ;D:\b.txt" yields two paths: the blank entry
                        // survives RemoveEmptyEntries but is trimmed to empty and then filtered
                        // out.
                        filePathsList = filePaths
                            .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                            .Select(f => f.Trim())
                            .Where(f => !string.IsNullOrWhiteSpace(f))
                            .ToList();
                    }

                    string fileContents = "";
                    if (filePathsList != null && filePathsList.Count > 0)
                    {
                        var fileContentsBuilder = new System.Text.StringBuilder();
                        foreach (var path in filePathsList)
                        {
                            // Missing paths are skipped silently, so a list where no file exists
                            // adds nothing to the prompt.
                            if (File.Exists(path))
                            {
                                // Each file's text is preceded by a marker line naming the file
                                // without its directory, so the model can tell files apart.
                                fileContentsBuilder.AppendLine($"\n--- Datei: {Path.GetFileName(path)} ---\n");
                                fileContentsBuilder.AppendLine(File.ReadAllText(path));
                            }
                        }
                        fileContents = fileContentsBuilder.ToString();
                    }

                    // File text is added after the prompt, separated by a blank line, only when at
                    // least one file produced content.
                    if (!string.IsNullOrWhiteSpace(fileContents))
                        content += "\n\n" + fileContents;

                    // Create WebRequest
                    string url = "https://api.anthropic.com/v1/messages";
                    var messages = new[] {
                        new { role = Role.Get(context), content = content }
                    };
                    // The token limit is fixed at 1024 and cannot be set from the designer.
                    string requestBody = JsonConvert.SerializeObject(new
                    {
                        model = Model,
                        max_tokens = 1024,
                        messages = messages
                    });

                    WebRequest request = WebRequest.Create(url);
                    request.Method = "POST";
                    request.ContentType = "application/json";
                    request.Headers.Add("x-api-key", key);
                    var _modelVersion = ModelVersion;
                    request.Headers.Add("anthropic-version", _modelVersion);

                    // The body must be written and the writer disposed, which closes the request
                    // stream, before GetResponse is called.
                    using (StreamWriter streamWriter = new StreamWriter(request.GetRequestStream()))
                    {
                        streamWriter.Write(requestBody);
                    }

                    // HttpWebRequest throws a WebException for error status codes, so the output
                    // assignments below run only for successful responses, and the catch block
                    // handles the rest.
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                    using (StreamReader streamReader = new StreamReader(response.GetResponseStream()))
                    {
                        string result = streamReader.ReadToEnd();
                        // Parse Claude response (assume content.[0].text carries the reply)
                        var json = JObject.Parse(result);
                        // For a body like {"content":[{"type":"text","text":"Hi"}]} this yields
                        // "Hi"; if content or text is absent, the raw body is used instead.
                        string aiContent = json["content"]?[0]?["text"]?.ToString() ?? result;
                        Output.Set(context, aiContent);

                        OutputStatusCode.Set(context, response.StatusCode.ToString());

                        // Each header name maps to its value as returned by the header collection.
                        OutputHeaders.Set(context, response.Headers.AllKeys.ToDictionary(k => k, k => response.Headers[k]));

                        // With full tracking the raw response body is recorded under Output, not
                        // the extracted text; otherwise only the extracted text is tracked.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Track each output separately
                            TrackData("Output", result, context);
                            TrackData("OutputStatusCode", response.StatusCode.ToString(), context);
                            TrackData("OutputHeaders", string.Join(", ", response.Headers.AllKeys.Select(k => $"{k}: {response.Headers[k]}")), context);
                        }
                        else
                        {
                            // If not tracking all outputs, just track the main output
                            TrackData("Output", aiContent, context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The message is built from the exception message and, when present, the full
                    // inner exception text.
                    string errorMessage = $"An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errorMessage += $"\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    // Web errors that carry a response have the server's error body read, tracked
                    // separately for debugging and added to the message.
                    if (ex is WebException webException && webException.Response != null)
                    {
                        using (var errorStream = webException.Response.GetResponseStream())
                        using (var reader = new StreamReader(errorStream))
                        {
                            var responseError = reader.ReadToEnd();
                            TrackData("Debug - Error Response", responseError, context);
                            errorMessage += $"\nServer response: {responseError}";
                        }
                    }
                    // The error is recorded with an empty key and not rethrown, so the workflow
                    // continues and the outputs stay unset.
                    TrackData("", $"Error : {errorMessage}", context);
                }
            }
        }

        /// <summary>
        /// Chooses a version string by checking substrings of the model name in order; null or
        /// empty names and unmatched names get the same default as the older-model branch.
        /// </summary>
        private string GetAnthropicVersionFromModel(string model)
        {
            // Standardversion
            if (string.IsNullOrEmpty(model))
                return "2023-06-01";

            // Claude 3/3.5 Modelle bekommen eine aktuellere Version
            if (model.Contains("claude-3-5") || model.Contains("claude-3.5"))
                return "2024-06-01";

            // This check must follow the 3.5 check because "claude-3" is also a substring of
            // "claude-3-5-sonnet"; in the reverse order that name would get the plain Claude 3
            // value.
            if (model.Contains("claude-3"))
                return "2024-02-15";

            // Älter Modelle (Claude 2, Claude Instant) – Standard
            if (model.Contains("claude-2") || model.Contains("claude-instant"))
                return "2023-06-01";

            // Fallback bleibt Standard
            return "2023-06-01";
        }
    }
}

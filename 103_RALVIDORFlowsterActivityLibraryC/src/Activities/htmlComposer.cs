/*
 * Renders the activity's HTML "Content" text into its Output argument by filling in placeholders
 * with workflow values. CacheMetadata uses reflection to collect root argument expressions and the
 * parent's runtime variable defaults into two instance dictionaries. At run time, Execute first
 * resolves PowerShell-style $using: references against the workflow data context, then substitutes
 * the {$arg:…}, {$var:…}, ${using:…} and $using:… placeholders from those dictionaries. The HTTP
 * helpers and GetValuedScript are separate static or instance utilities that Execute does not
 * call.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Net;
using System.Collections.Specialized;
using System.Text;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Collections.Generic;
using System.Management.Automation.Language;
using System.Activities.Presentation.PropertyEditing;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Activities
{
    /// <summary>
    /// Workflow activity that turns the designer-edited HTML into a string output; its Enabled,
    /// TrackOutputs and StopOnError switches come from RALVIDORActivityBase and are compared
    /// against the text "Yes".
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("HTML Composer")]
    [CustomDescriptionAttribute("Visual HTML editor")]
    [ActivityTreePathAttribute("Flowster Solutions/Communication")]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Communication.Designers.htmlComposerDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class htmlComposer : RALVIDORActivityBase
    {
        #region Order Parameters

        /// <summary>
        /// Raw HTML with placeholders; null or empty yields an empty Output.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Content")]
        [Description("Enter content. The variables can be accessed by $using:variable, {$arg:arg1}, {$var:var1}")]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.HTMLEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public string content { get; set; }

        /// <summary>
        /// Receives the substituted HTML; it stays unset when the activity is disabled or an error
        /// is swallowed.
        /// </summary>
        [DefaultValue(false)]
        [Category("Read-only Output")]
        [DisplayName("Output")]
        [Description("Returns the html source of the 'Content' parameter")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        #endregion


        /// <summary>
        /// Variable name to the string form of its Default, filled in CacheMetadata and read in
        /// Execute for {$var:…} and $using replacement.
        /// </summary>
        private Dictionary<string, string> variables = new Dictionary<string, string>();
        /// <summary>
        /// Root argument name to its expression value, filled in CacheMetadata; Execute applies
        /// these before the variables, so an argument wins when both share a name.
        /// </summary>
        private Dictionary<string, string> arguments = new Dictionary<string, string>();

        public htmlComposer() : base()
        {
        }

        /// <summary>
        /// Gathers replacement values through reflection into members that the public metadata API
        /// does not expose: the root's "Properties", the metadata's private "activity" field, and
        /// that activity's non-public "Parent".
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // The base class registers its own arguments first; the dictionary filling below is
            // additive only.
            base.CacheMetadata(metadata);
            System.Reflection.PropertyInfo RootPropertyInfo = metadata.Environment.Root.GetType().GetProperty("Properties", System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            // The activity being processed is read from a private field of the metadata struct so
            // its parent can be reached.
            System.Activities.Activity activity = (Activity)metadata.GetType().GetField("activity", System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(metadata);
            object parentActivity = activity
                .GetType().GetProperty("Parent", System.Reflection.BindingFlags.Instance
                | System.Reflection.BindingFlags.NonPublic).GetValue(activity, null);
            // Typed as dynamic so that Name and Value.Expression.Value are bound at run time on
            // whatever property type the root exposes.
            dynamic rootProperties = RootPropertyInfo.GetValue(metadata.Environment.Root, null);

            foreach (var prop in rootProperties)
            {
                // CacheMetadata can run more than once on the same instance, and Dictionary.Add
                // throws on a duplicate key, so names already stored are skipped.
                if (!arguments.ContainsKey(prop.Name))
                {
                    try
                    {
                        // Only entries whose expression carries a value are kept; if that value is
                        // not a string, the dynamic Add fails and the catch drops the entry.
                        if (prop.Value != null && prop.Value.Expression != null && prop.Value.Expression?.Value != null)
                        {
                            arguments.Add(prop.Name, prop.Value.Expression.Value);  // add all arguments from the root for future replacements
                        }
                    }
                    catch { }
                }
            }

            // access the runtime variables to get all completed activities results
            dynamic runtimeVariables = parentActivity.GetType().GetProperty("RuntimeVariables", System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(parentActivity, null);
            // Each runtime variable of the parent contributes its Default's ToString text;
            // variables without a Default are skipped.
            foreach (var item in runtimeVariables)
            {
                if (!variables.ContainsKey(item.Name))
                {
                    if (item.Default != null)
                    {
                        try
                        {
                            variables.Add(item.Name, item.Default.ToString());
                        }
                        catch { }
                    }
                }
            }
        }


        /// <summary>
        /// Certificate validation callback that the HTTP helpers attach globally to
        /// ServicePointManager.
        /// </summary>
        private static bool ValidateRemoteCertificate(object sender, X509Certificate certificate, X509Chain chain,
            SslPolicyErrors policyErrors)
        {
            // accept only certificates without policy errors
            return policyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Sends a GET or POST built from name/value pairs and returns the body of a 200 response,
        /// or null for any other status.
        /// </summary>
        private static string SendHTTPRequest(NameValueCollection data, string messagePriority, string url,
            out HttpStatusCode htmlComposerStatusCode, NetworkCredential credentials)
        {
            // combine the data into a string
            StringBuilder combinedData = new StringBuilder();
            // Pairs are joined as key=value& with values appended as is, so {a=1,b=2} becomes
            // "a=1&b=2&" including the trailing ampersand.
            foreach (string key in data)
            {
                combinedData.Append(key + "=" + data[key] + "&");
            }

            if (messagePriority == "GET")
            {
                if (data.Count > 0)
                {
                    url = url + "?" + combinedData.ToString();
                }
            }

            // register the remote certificate check
            ServicePointManager.ServerCertificateValidationCallback +=
                ValidateRemoteCertificate;

            HttpWebRequest htmlComposerWebRequest = (HttpWebRequest)WebRequest.Create(url);
            htmlComposerWebRequest.Method = messagePriority;
            htmlComposerWebRequest.Accept = "*/*";
            htmlComposerWebRequest.ContentType = "application/x-www-form-urlencoded";
            if (credentials != null)
            {
                htmlComposerWebRequest.Credentials = credentials;
            }

            // Only POST writes a body; any other method string sends none and its pairs are
            // ignored unless it is GET.
            if (messagePriority == "POST")
            {
                using (var stream = htmlComposerWebRequest.GetRequestStream())
                {
                    using (var ms = new MemoryStream())
                    {
                        using (var writer = new BinaryWriter(ms))
                        {
                            // The body is encoded with Windows code page 1252, so characters
                            // outside that code page do not survive.
                            writer.Write(Encoding.GetEncoding(1252).GetBytes(combinedData.ToString()));
                            ms.WriteTo(stream);
                        }
                    }
                }
            }

            return GetWebResponse(htmlComposerWebRequest, out htmlComposerStatusCode);
        }

        /// <summary>
        /// Reads the whole response text when the status is OK, otherwise returns null while still
        /// reporting the status through the out parameter.
        /// </summary>
        public static string GetWebResponse(HttpWebRequest htmlComposerWebRequest, out HttpStatusCode htmlComposerStatusCode)
        {
            // register the remote certificate check
            ServicePointManager.ServerCertificateValidationCallback +=
                ValidateRemoteCertificate;

            // Try to get the internet data
            using (HttpWebResponse htmlComposerWebResponse = (HttpWebResponse)htmlComposerWebRequest.GetResponse())
            {
                htmlComposerStatusCode = htmlComposerWebResponse.StatusCode;
                if (htmlComposerStatusCode == System.Net.HttpStatusCode.OK)
                {
                    using (Stream stream = htmlComposerWebResponse.GetResponseStream())
                    {
                        using (StreamReader htmlComposerStreamReader = new StreamReader(stream))
                        {
                            // Read the output into a string.
                            StringBuilder sb = new StringBuilder();
                            // The stream is drained in 256-character chunks until Read returns 0,
                            // which marks the end of the stream.
                            char[] buffer = new char[256];
                            int count = htmlComposerStreamReader.Read(buffer, 0, 256);
                            while (count > 0)
                            {
                                sb.Append(buffer, 0, count);
                                count = htmlComposerStreamReader.Read(buffer, 0, 256);
                            }
                            return sb.ToString();
                        }
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Rebuilds the script with each $using: reference replaced by the value of the
        /// data-context property named by its variable path, and reports the distinct paths found,
        /// case-insensitively.
        /// </summary>
        private static string RemoveUsingPrefix(NativeActivityContext context, string script, out HashSet<string> usingVariables)
        {
            // $using: prefix?
            usingVariables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            IEnumerable<Ast> usingExpressionAsts = GetUsingExpressionAsts(script);

            // With no $using: expressions the input string is returned untouched.
            if (usingExpressionAsts == null || !usingExpressionAsts.Any())
            {
                return script;
            }

            // The builder is created lazily, so the original string is returned when none of the
            // found expressions yields a variable.
            StringBuilder updatedScript = null;
            int currentIndex = 0;

            foreach (var ast in usingExpressionAsts)
            {
                UsingExpressionAst usingAst = ast as UsingExpressionAst;

                if (usingAst != null)
                {
                    VariableExpressionAst usingVar = UsingExpressionAst.ExtractUsingVariable(usingAst);

                    if (usingVar != null)
                    {
                        if (updatedScript == null)
                        {
                            updatedScript = new StringBuilder();
                        }

                        string usingVarPath = usingVar.VariablePath.UserPath;
                        if (!usingVariables.Contains(usingVarPath))
                        {
                            usingVariables.Add(usingVarPath);
                        }

                        // Copies the text between the previous reference and this one; the
                        // ascending order from GetUsingExpressionAsts keeps this length
                        // non-negative.
                        updatedScript.Append(script.Substring(currentIndex, usingVar.Extent.StartOffset - currentIndex));

                        // now get the value for the using parameter and not replace it
                        try
                        {
                            // A missing property makes the indexer return null and GetValue throw;
                            // the catch then appends nothing, while the index below still moves
                            // past the reference, so the reference vanishes from the output.
                            object replaceExpression = context.DataContext.GetProperties()[usingVarPath].GetValue(context.DataContext);
                            // Strings and nulls skip conversion; a null appends nothing.
                            if (replaceExpression?.GetType().IsAssignableFrom(typeof(string)) == false)
                            {
                                if (replaceExpression?.GetType().IsArray == true)
                                {
                                    // Array elements are joined one per line; an array whose
                                    // elements are not strings makes Cast throw, which leaves the
                                    // reference empty.
                                    object[] replaceExpressionArray = replaceExpression as object[];
                                    replaceExpression = string.Join(System.Environment.NewLine, replaceExpressionArray.Cast<string>());
                                }
                                else if (replaceExpression?.GetType() == typeof(int))
                                {
                                    replaceExpression = (int)replaceExpression;
                                }
                                else if (replaceExpression?.GetType() == typeof(Double))
                                {
                                    replaceExpression = (double)replaceExpression;
                                }
                                else
                                {
                                    // Lists are joined one per line; any other object is read
                                    // through its "Values" property as a sequence of strings,
                                    // which suits dictionary-like values.
                                    if (replaceExpression is System.Collections.IList)
                                    {
                                        replaceExpression = string.Join(Environment.NewLine, ((System.Collections.IEnumerable)replaceExpression).Cast<string>());
                                    }
                                    else
                                    {
                                        replaceExpression = string.Join(Environment.NewLine,
                                            (replaceExpression.GetType().GetProperty("Values").GetValue(replaceExpression) as IEnumerable<string>));
                                    }
                                }
                            }
                            updatedScript.Append(replaceExpression);
                        }
                        catch { }
                        // Advancing past the variable's extent is what removes the original
                        // "$using:name" text from the result.
                        currentIndex = usingVar.Extent.EndOffset;
                    }
                }
            }

            if (updatedScript != null)
            {
                // Appends whatever follows the last reference.
                updatedScript.Append(script.Substring(currentIndex));
                return updatedScript.ToString();
            }

            return script;
        }

        /// <summary>
        /// Parses the text as PowerShell and returns every $using expression, including those in
        /// nested script blocks, or null for empty input.
        /// </summary>
        private static IEnumerable<Ast> GetUsingExpressionAsts(string script)
        {
            if (string.IsNullOrEmpty(script))
            {
                return null;
            }

            Token[] tokens;
            ParseError[] errors;

            // Parse errors are collected but ignored; the AST is searched however the parse went.
            Ast ast = Parser.ParseInput(script, out tokens, out errors);
            List<Ast> foundAsts = ast.FindAll(a => a is UsingExpressionAst, true).ToList();

            if (foundAsts.Count > 1)
            {
                // Sorting by start offset lets RemoveUsingPrefix walk the text strictly left to
                // right.
                return foundAsts.OrderBy(a => a.Extent.StartOffset);
            }

            return foundAsts;
        }


        /// <summary>
        /// Replaces $using:name and ${using:name} with the values of string-typed data-context
        /// properties; properties that are null or of other types are left untouched.
        /// </summary>
        private string GetValuedScript(NativeActivityContext context, string script)
        {
            WorkflowDataContext dataContext = context.DataContext;
            foreach (System.ComponentModel.PropertyDescriptor prop in dataContext.GetProperties())
            {
                var name = prop.Name;
                var value = prop.GetValue(dataContext);
                if (value != null)
                {
                    if (value.GetType().Equals(typeof(string)))
                    {
                        var replaceString = "$using:" + name;
                        script = script.Replace(replaceString, (string)value);
                        replaceString = "${using:" + name + "}";
                        // The braced form is used as a regular expression wrapped in word
                        // boundaries, whereas the plain form above is a literal replace.
                        script = System.Text.RegularExpressions.Regex.Replace(script, @"\b" + replaceString + @"\b", (string)value);
                    }
                }
            }

            return script;
        }


        #region NSActivity<T> Members

        // Executes the Custom Activity
        protected override void Execute(NativeActivityContext context)
        {
            String outputText = "";

            // When Enabled is not "Yes", nothing runs and Output is not set.
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Empty content still sets Output and, with tracking on, records an empty
                    // string.
                    if (content == null || content == string.Empty)
                    {
                        Output.Set(context, string.Empty);
                    }
                    else
                    {
                        // hide these 3 characters from the powershell parser
                        var code = content;
                        // The PowerShell parser would read <, > and & as operators; padding each
                        // marker with spaces keeps it a separate token, and the same padded
                        // markers are searched for when they are put back.
                        code = code.Replace(">", " _chr62_ ").Replace("<", " _chr60_ ").Replace("&", " _chr38_ ");

                        // remove any $using prefixes that CA supports for passing variables to powershell
                        HashSet<string> usingVariables;
                        outputText = RemoveUsingPrefix(context, code, out usingVariables);

                        // now reinstate the 3 characters
                        outputText = outputText.Replace(" _chr62_ ", ">").Replace(" _chr60_ ", "<").Replace(" _chr38_ ", "&");
                        // Line breaks become HTML breaks; this runs after the $using: pass, so
                        // multi-line values from arrays or lists are also split by <br/>.
                        outputText = outputText.Replace(Environment.NewLine, "<br/>");

                        // now any using prefixes
                        foreach (var item in arguments)
                        {
                            // Each argument fills its {$arg:…} form and both $using forms; the
                            // braced form goes first because the plain form is a prefix of nothing
                            // braced but would otherwise miss the closing brace.
                            outputText = outputText.Replace("{$arg:" + item.Key + "}", item.Value);
                            outputText = outputText.Replace("${using:" + item.Key + "}", item.Value);
                            outputText = outputText.Replace("$using:" + item.Key, item.Value);
                        }
                        foreach (var item in variables)
                        {
                            // Variables are applied after arguments, so they only fill
                            // placeholders that no argument with the same name has already filled.
                            outputText = outputText.Replace("{$var:" + item.Key + "}", item.Value);
                            outputText = outputText.Replace("${using:" + item.Key + "}", item.Value);
                            outputText = outputText.Replace("$using:" + item.Key, item.Value);
                        }

                        Output.Set(context, outputText);
                    }

                    // if this activity results need to be stored in a variable then do it here
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Tracks outputText, which stays "" for empty content, matching what
                        // Output received.
                        TrackData("Output", outputText, context);
                    }
                }
                catch (Exception e)
                {
                    // The message keeps the exception text and, when present, the full inner
                    // exception text.
                    string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if ((e.InnerException != null) && (e.InnerException.ToString().Length > 0))
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    // The error is always tracked under an empty key, whatever StopOnError says.
                    TrackData("", "Error : " + errorMessage, context);

                    // Without StopOnError the failure is only tracked and the workflow continues
                    // with Output unset.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw (new Exception(errorMessage));
                    }
                }
            }

            #endregion
        }
    }
}

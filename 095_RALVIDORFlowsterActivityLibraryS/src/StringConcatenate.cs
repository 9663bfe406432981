/*
 * Joins a list of strings, packed into one configuration string, into a single result with an
 * optional separator. The configuration holds pipe-separated items, then the marker ||SEPARATOR||,
 * then the separator text. Execute splits the configuration and drops or trims items according to
 * two Yes/No options. It hands any item containing $( or ${using: to ResolveVariables, which
 * substitutes values from the workflow data context. It then joins the kept items and reports how
 * many there were. Resolution failures never abort the run: they are logged and the unresolved
 * text is kept.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using RALVIDOR.Flowster.ActivityLibrary.StringOperations.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.StringOperations.Activities
{
    /// <summary>
    /// A workflow activity that turns the configuration string plus two options into a joined
    /// result and a count of the joined items.
    /// </summary>
    [CustomDescription("Concatenates multiple strings together with an optional separator. Click the '...' button to configure strings and separator in a user-friendly dialog. Supports both ${using:VariableName} PowerShell syntax and legacy $(VariableName) format for variable resolution.")]
    [ActivityTreePath("Flowster Solutions/String Operations")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Concatenate"), Designer(typeof(StringConcatenateDesigner))]
    public sealed class StringConcatenate : RALVIDORActivityBase
    {
        [Category("Configuration")]
        [DisplayName("Concatenation Configuration")]
        [Description("Click the '...' button to configure strings and separator in a user-friendly dialog")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(StringConcatenateEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ConcatenationConfig { get; set; }


        /// <summary>
        /// With No, empty items are dropped twice: before variable resolution, and again after
        /// trimming. So an item that trims or resolves to empty is also left out.
        /// </summary>
        [Category("Options")]
        [DisplayName("Include Empty Strings")]
        [Description("If set to 'No', empty or null strings will be ignored in concatenation")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(ExtendedPropertyValueEditor))]
        public String IncludeEmptyStrings { get; set; } = YesNoEditor.YesNo.No.ToString();


        /// <summary>
        /// Trimming happens after variable resolution, so whitespace coming from a substituted
        /// value is removed as well.
        /// </summary>
        [Category("Options")]
        [DisplayName("Trim Strings")]
        [Description("If set to 'Yes', each string will be trimmed of leading and trailing whitespace before concatenation")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(ExtendedPropertyValueEditor))]
        public String TrimStrings { get; set; } = YesNoEditor.YesNo.Yes.ToString();


        [Category("Read-Only Output")]
        [DisplayName("Result")]
        [Description("The concatenated result string")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> Output { get; set; }


        /// <summary>
        /// This is the number of items actually joined, which is the count of the processed list,
        /// not the number of raw items in the configuration.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Strings Processed")]
        [Description("Number of strings that were processed in the concatenation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Int32> StringsProcessed { get; set; }

        public StringConcatenate()
            : base()
        {
            // A configuration of just the marker, with no items and no separator, is treated as
            // empty in Execute and produces an empty result and a count of 0.
            this.ConcatenationConfig = "||SEPARATOR||";
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.No.ToString())
                return;

            try
            {
                // A null configuration becomes empty and takes the same early-exit path as the
                // bare marker.
                string config = ConcatenationConfig.Get(context) ?? "";
                bool includeEmpty = IncludeEmptyStrings == YesNoEditor.YesNo.Yes.ToString();
                bool trimStrings = TrimStrings == YesNoEditor.YesNo.Yes.ToString();

                // Handle empty configuration
                if (string.IsNullOrEmpty(config) || config == "||SEPARATOR||")
                {
                    Output.Set(context, "");
                    StringsProcessed.Set(context, 0);
                    if (TrackOutputs == YesNoEditor.YesNo.No.ToString())
                        TrackData("String Concatenate", "No configuration provided - empty result", context);
                    return;
                }

                // Parse configuration: separate strings from separator
                string[] configParts = config.Split(new string[] { "||SEPARATOR||" }, StringSplitOptions.None);
                // The marker must appear exactly once. For example, "a|b||SEPARATOR||, " gives
                // ["a|b", ", "]. No marker gives one part and two markers give three, and both
                // throw here.
                if (configParts.Length != 2)
                {
                    throw new InvalidOperationException("Invalid concatenation configuration format");
                }

                // Parse strings (separated by |)
                List<string> processedStrings = new List<string>();
                string separator = configParts[1];
                int stringsProcessed = 0;

                // Items cannot contain a pipe character. Adjacent pipes give empty items: "a||b"
                // yields "a", "", "b", and the middle item is kept only when IncludeEmptyStrings
                // is Yes.
                string[] rawStrings = configParts[0].Split(new char[] { '|' });
                
                foreach (string rawString in rawStrings)
                {
                    if (string.IsNullOrEmpty(rawString) && !includeEmpty)
                        continue;

                    string processedString = rawString ?? "";

                    // Resolve PowerShell and legacy variables
                    if (processedString.Contains("$(") || processedString.Contains("${using:"))
                    {
                        try
                        {
                            // Failures are swallowed here as well as inside ResolveVariables, so a
                            // bad reference leaves the item as written rather than stopping the
                            // activity.
                            processedString = ResolveVariables(processedString, context);
                        }
                        catch
                        {
                            // If variable resolution fails, keep original string
                        }
                    }

                    // Apply string processing
                    if (trimStrings && processedString != null)
                    {
                        processedString = processedString.Trim();
                    }

                    // Add to list if we should include it
                    if (includeEmpty || !string.IsNullOrEmpty(processedString))
                    {
                        // The counter and the list grow together, so StringsProcessed always
                        // equals processedStrings.Count.
                        processedStrings.Add(processedString);
                        stringsProcessed++;
                    }
                }

                // Perform concatenation
                string result;
                if (string.IsNullOrEmpty(separator))
                {
                    // No separator - direct concatenation
                    result = string.Concat(processedStrings);
                }
                else
                {
                    // Use separator - handle common escape sequences
                    string cleanSeparator = separator.Replace("\\n", "\n").Replace("\\t", "\t");
                    // Only the two-character sequences \n and \t become newline and tab. Example:
                    // a separator of "\n" made of a backslash and n joins "a" and "b" as a,
                    // newline, b. The separator is never trimmed, so ", " keeps its space.
                    result = string.Join(cleanSeparator, processedStrings);
                }

                Output.Set(context, result);
                StringsProcessed.Set(context, stringsProcessed);

                if (TrackOutputs == YesNoEditor.YesNo.No.ToString())
                {
                    TrackData("Concatenation Result", result, context);
                    TrackData("Strings Processed", stringsProcessed.ToString(), context);
                    // The tracked separator is the raw configured text, before escape sequences
                    // are replaced.
                    TrackData("Separator Used", string.IsNullOrEmpty(separator) ? "(none)" : separator, context);
                }
            }
            catch (Exception Err)
            {
                // The inner exception's full ToString is appended when present. The outputs are
                // reset to empty and 0 only on the path that does not rethrow.
                String message = "String concatenation failed. The error is \"" + Err.Message.ToString() + "\"";
                if (Err.InnerException != null && Err.InnerException.ToString().Length > 0)
                    message += "\nAdditional error info: \"" + Err.InnerException.ToString() + "\"";
                
                TrackData("String Concatenate Error", message, context);
                
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    throw new Exception(message);
                
                // Provide empty output on error if not stopping
                Output.Set(context, "");
                StringsProcessed.Set(context, 0);
            }
        }

        /// <summary>
        /// Substitutes ${using:Name} first and then $(Name), looking each name up in the activity's
        /// DataContext properties. A name that is missing or fails to read leaves its token in
        /// place and writes a tracking entry. Any other failure returns the input unchanged.
        /// </summary>
        private string ResolveVariables(string input, NativeActivityContext context)
        {
            if (string.IsNullOrEmpty(input)) return input;

            try
            {
                string resolved = input;

                // First, resolve PowerShell variables (${using:VariableName})
                if (input.Contains("${using:"))
                {
                    // The name is everything up to the first closing brace. "${using:User}"
                    // captures User, and "${using:}" does not match because at least one character
                    // is required.
                    Regex powershellPattern = new Regex(@"\$\{using:([^}]+)\}");
                    MatchCollection psMatches = powershellPattern.Matches(input);
                    
                    foreach (Match match in psMatches)
                    {
                        string varName = match.Groups[1].Value;
                        string fullMatch = match.Value;
                        
                        try
                        {
                            // The property collection's string indexer returns null for an unknown
                            // name, which leads to the warning branch. Names are matched exactly
                            // as captured, with no trimming.
                            var property = context.DataContext.GetProperties()[varName];
                            if (property != null)
                            {
                                object value = property.GetValue(context.DataContext);
                                string valueStr = value?.ToString() ?? "";
                                // Replace substitutes every occurrence of this token. A repeated
                                // token is therefore handled on its first match, and later matches
                                // of it find nothing left to replace.
                                resolved = resolved.Replace(fullMatch, valueStr);
                            }
                            else
                            {
                                // If variable not found, leave the original syntax
                                if (TrackOutputs == YesNoEditor.YesNo.No.ToString())
                                    TrackData("Variable Resolution Warning", "PowerShell variable '" + varName + "' not found in context", context);
                            }
                        }
                        catch (Exception varEx)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.No.ToString())
                                TrackData("Variable Resolution Error", "Failed to resolve PowerShell variable '" + varName + "': " + varEx.Message, context);
                        }
                    }
                }

                // Then, resolve legacy Flowster variables $(VariableName)
                if (resolved.Contains("$("))
                {
                    // This pattern runs on the already-substituted text. A value brought in by
                    // ${using:} that itself contains $(Name) is resolved in this second pass.
                    Regex legacyPattern = new Regex(@"\$\(([^)]+)\)");
                    MatchCollection legacyMatches = legacyPattern.Matches(resolved);
                    
                    foreach (Match match in legacyMatches)
                    {
                        string varName = match.Groups[1].Value;
                        string fullMatch = match.Value;
                        
                        try
                        {
                            var property = context.DataContext.GetProperties()[varName];
                            if (property != null)
                            {
                                object value = property.GetValue(context.DataContext);
                                string valueStr = value?.ToString() ?? "";
                                resolved = resolved.Replace(fullMatch, valueStr);
                            }
                            else
                            {
                                // If variable not found, leave the original syntax
                                if (TrackOutputs == YesNoEditor.YesNo.No.ToString())
                                    TrackData("Variable Resolution Warning", "Legacy variable '" + varName + "' not found in context", context);
                            }
                        }
                        catch (Exception varEx)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.No.ToString())
                                TrackData("Variable Resolution Error", "Failed to resolve legacy variable '" + varName + "': " + varEx.Message, context);
                        }
                    }
                }

                return resolved;
            }
            catch (Exception ex)
            {
                if (TrackOutputs == YesNoEditor.YesNo.No.ToString())
                    TrackData("Variable Resolution Error", "Failed to resolve variables in '" + input + "': " + ex.Message, context);
                // Any partial substitutions made before the failure are discarded, because the
                // original input is returned rather than the resolved text.
                return input; // Return original if resolution fails
            }
        }
    }
}

/*
 * Joins a pipe-delimited list of strings into one result. Trimming and dropping empty items are
 * optional, and the separator understands \n and \t typed as text. Execute reads the two options
 * and the two input arguments, then splits, filters and joins before setting both outputs; when
 * TrackOutputs is Yes it also records the result, the count, the separator and the raw input. An
 * empty or null list short-circuits to an empty result with a count of 0. Errors are tracked and
 * then either rethrown or turned into that same empty result and zero count.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Collections.Generic;

using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;

namespace RALVIDOR.Flowster.ActivityLibrary.StringOperations.Activities
{
    [System.ComponentModel.Designer(typeof(Designers.StringConcatenateSimpleDesigner))]
    [DisplayName("Concatenate Simple")]
    [CustomDescription("Simple string concatenation with direct text input. Enter strings separated by pipes (|) and specify separator.")]
    [ActivityTreePath("Flowster Solutions/String Operations")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [ShowInToolbox(true)]
    public sealed class StringConcatenateSimple : RALVIDORActivityBase
    {
        /// <summary>
        /// Stored as the text name of a YesNo option and compared as a string in Execute. It
        /// defaults to Yes, so empty items such as the middle one in "a||b" are kept and counted.
        /// </summary>
        [Category("Options")]
        [DisplayName("Include Empty Strings")]
        [Description("If set to 'No', empty or null strings will be ignored in concatenation")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public string IncludeEmptyStrings { get; set; } = YesNoEditor.YesNo.Yes.ToString();

        /// <summary>
        /// Also a YesNo option name, defaulting to No. Trimming happens before the emptiness test,
        /// so an item of only spaces is dropped when trimming is on and empty strings are excluded.
        /// </summary>
        [Category("Options")]
        [DisplayName("Trim Strings")]
        [Description("If set to 'Yes', each string will be trimmed of leading and trailing whitespace before concatenation")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public string TrimStrings { get; set; } = YesNoEditor.YesNo.No.ToString();

        /// <summary>
        /// Both inputs start as empty literal arguments. An unconfigured activity therefore takes
        /// the empty-list branch, and a blank separator gives direct concatenation.
        /// </summary>
        public StringConcatenateSimple()
        {
            StringList = (InArgument<string>)"";
            Separator = (InArgument<string>)""; // Default to no separator (direct concatenation)
        }

        [Category("Configuration")]
        [DisplayName("String List")]
        [Description("Enter strings separated by pipes (|). Example: 'Hello|World|$(UserName)'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> StringList { get; set; }

        [Category("Configuration")]
        [DisplayName("Separator")]
        [Description("Separator to insert between strings. Leave empty for direct concatenation. Use \\\\n for newline, \\\\t for tab.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Separator { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Result")]
        [Description("The concatenated result string")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Equals the number of items kept after filtering, not the number produced by the split.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Strings Processed")]
        [Description("Number of strings that were processed in the concatenation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> StringsProcessed { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Null values from the bound expressions are treated as empty text, so the
                    // emptiness check and the Replace calls below work on real strings.
                    string stringList = StringList.Get(context) ?? "";
                    string separator = Separator.Get(context) ?? "";
                    bool includeEmpty = IncludeEmptyStrings == YesNoEditor.YesNo.Yes.ToString();
                    bool trim = TrimStrings == YesNoEditor.YesNo.Yes.ToString();

                    if (string.IsNullOrEmpty(stringList))
                    {
                        Output.Set(context, "");
                        StringsProcessed.Set(context, 0);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("String Concatenate Simple", "No strings provided - empty result", context);
                        }
                        return;
                    }

                    // Split the string list by pipe character
                    string[] strings = stringList.Split('|');
                    // A pipe cannot be escaped, so any '|' inside an item splits it. Trace with
                    // trimming on and empty strings off: " a | |b" splits into " a ", " " and "b".
                    // Trimming gives "a", "" and "b", and only "a" and "b" are kept, for a count
                    // of 2.
                    var processedStrings = new List<string>();
                    int processedCount = 0;

                    foreach (string str in strings)
                    {
                        string currentString = str ?? "";
                        
                        // Trim if requested
                        if (trim)
                        {
                            currentString = currentString.Trim();
                        }

                        // Add to list if including empty strings OR if string is not empty
                        if (includeEmpty || !string.IsNullOrEmpty(currentString))
                        {
                            processedStrings.Add(currentString);
                            processedCount++;
                        }
                    }

                    // Process escape characters in separator
                    string processedSeparator = separator
                        .Replace("\\n", "\n")
                        .Replace("\\t", "\t");

                    // Concatenate with separator (direct concatenation if separator is empty)
                    string result = string.IsNullOrEmpty(processedSeparator) 
                        ? string.Concat(processedStrings) 
                        : string.Join(processedSeparator, processedStrings);

                    // Before joining, the separator's typed backslash-n and backslash-t sequences
                    // were replaced by a real newline and tab. A separator typed as backslash-n
                    // therefore turns "a" and "b" into "a", a newline, then "b". With an empty
                    // separator, Concat gives the same text Join would.
                    Output.Set(context, result);
                    StringsProcessed.Set(context, processedCount);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Concatenation Result", result, context);
                        TrackData("Strings Processed", processedCount.ToString(), context);
                        // The separator is tracked after escape processing and is recorded as
                        // "(none)" when it is empty.
                        TrackData("Separator Used", string.IsNullOrEmpty(processedSeparator) ? "(none)" : processedSeparator, context);
                        TrackData("Input String List", stringList, context);
                    }
                }
                catch (Exception ex)
                {
                    // The message format matches the other activities but uses its own label. When
                    // StopOnError is not Yes, the outputs are reset to an empty result and 0
                    // rather than left unassigned.
                    string error = "String concatenation failed. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        error = error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    
                    TrackData("String Concatenate Simple Error", error, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                    else
                    {
                        Output.Set(context, "");
                        StringsProcessed.Set(context, 0);
                    }
                }
            }
        }
    }
}

/*
 * Reads the key=value pairs of one named section from INI text, which comes either from a file on
 * disk or from inline Input text whose $using references are first replaced with workflow values.
 * Execute does all the work. It scans lines in order, turning a flag on at a line that contains
 * the section name and off at the next bracketed line. While the flag is on it collects pairs,
 * then tracks each pair and sets Output to the resulting dictionary. Errors are tracked, and they
 * are rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;

namespace RALVIDOR.Flowster.ActivityLibrary.Powershell.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("FileINIReader")]
    [CustomDescription("File ini Read operations")]
    [ActivityTreePath("Flowster Solutions/File Operations")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Windows.Designers.getEnvironmentUserDesigner))]
    public sealed class FileINIReader : RALVIDORActivityBase
    {
        public FileINIReader()
        {
        }

        /// <summary>
        /// When this evaluates to a non-null path at run time, the file is read and Input is never
        /// looked at, even if the file holds no matching section.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("File")]
        [Description("Enter the INI file path.  This parameter takes precedence over the Input parameter. If this parameter is used, the Input parameter is ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FilePath { get; set; }

        /// <summary>
        /// Matched as a substring, so any line that contains this text turns collection on, not
        /// just the exact header; that line itself is never stored as a pair.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Section")]
        [Description("Enter the section name from the file. Must have the following format:[section]")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Section { get; set; }

        /// <summary>
        /// A plain string rather than an InArgument, so it is resolved inside Execute by the
        /// inline-script helpers; used only when FilePath evaluates to null.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Input")]
        [Description("Enter the ini file content. Use $using:variableName for external workflow variables / arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string Input { get; set; }

        /// <summary>
        /// Receives a new dictionary on each successful run; when an error is caught and
        /// StopOnError is not Yes, it is left unset.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary of attributes from ini file")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Dictionary<String,String>> Output  { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but Yes, the activity does nothing and Output is not set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Dictionary<string, string> CollectionsOfSections = new Dictionary<string, string>();
                    // True while lines belong to the requested section; reset by the next line
                    // that has both brackets.
                    bool wasFount = false;
                    if (FilePath.Get(context) != null)
                    {
                        // FileMode.Open throws if the file does not exist; the catch block below
                        // turns that into a tracked error.
                        using (StreamReader Reader = new StreamReader(new FileStream(FilePath.Get(context), FileMode.Open, FileAccess.Read)))
                        {
                            while (!Reader.EndOfStream)
                            {
                                var line = Reader.ReadLine();
                                // Checked before the generic bracket test, so a header matching
                                // Section turns collection on instead of off.
                                if (line.Contains(Section.Get(context)))
                                {
                                    wasFount = true;
                                }
                                else if (line.Contains("=") && !line.Contains("[") && !line.Contains("]") && wasFount)
                                {
                                    // Example: 'a = b' stores key 'a ' and value ' b' with their
                                    // spaces, and 'port=80=x' stores only 'port' and '80'. A key
                                    // repeated within the section makes Add throw, which ends the
                                    // run in the catch block.
                                    string[] attributes = line.Split('=');
                                    CollectionsOfSections.Add(attributes[0], attributes[1]);
                                }
                                else if (line.Contains("[") && line.Contains("]"))
                                {
                                    // Any other header ends collection; a later header matching
                                    // Section turns it on again, so both blocks merge into one
                                    // dictionary.
                                    wasFount = false;
                                }
                            }
                        }
                    }
                    else if (Input != null && Input != "")
                    {
                        // Strips the $using prefixes and records the referenced names, then
                        // substitutes their workflow values to give plain INI text.
                        string CleanText = InlineScriptDialog.RemoveUsingPrefix(Input, out HashSet<string> usingVariables, false);
                        var inputString = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, CleanText, usingVariables, false);
                        // Applies the same scan as the file branch to each line of the resolved
                        // text.
                        foreach (var line in inputString.Split('\n'))
                        {
                            if (line.Contains(Section.Get(context)))
                            {
                                wasFount = true;
                            }
                            else if (line.Contains("=") && !line.Contains("[") && !line.Contains("]") && wasFount)
                            {
                                string[] attributes = line.Split('=');
                                CollectionsOfSections.Add(attributes[0], attributes[1]);
                            }
                            else if (line.Contains("[") && line.Contains("]"))
                            {
                                wasFount = false;
                            }
                        }
                    }
                    // Tracks the section name first, then one 'key;value' entry per pair, such as
                    // 'host;db1' for host=db1.
                    TrackData("", Section.Get(context), context);
                    foreach (var s in CollectionsOfSections)
                    {
                        TrackData("", s.Key + ";" + s.Value, context);

                    }

                    Output.Set(context, CollectionsOfSections);
                }
                catch (Exception e)
                {
                    TrackData("", "Error: "+e.Message, context);
                    // Quotes the exception message and, when one is present, the inner exception's
                    // full ToString text, which includes its stack trace.
                    string errorMessage = "An error has occurred. The error is \"" + (((Exception)e).Message).ToString() + "\"";
                    if (((Exception)e).InnerException != null && ((Exception)e).InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + (((Exception)e).InnerException).ToString() + "\"";
                    }
                    TrackData("", errorMessage, context);
                    // Otherwise the error is only tracked and the workflow carries on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}

/*
 * Replaces the value at one path in a JSON document with a string and passes the result on as
 * compact JSON text. Execute takes its input from a file, an inline script or a bound string, in
 * that order. It builds the new value the same way from ValueStringUsing or NodeValue, swaps it in
 * with Json.NET, then sets JsonOutput, may track it and may write it to FolderPath. Enabled,
 * TrackOutputs and StopOnError are compared as the text "Yes", and any exception becomes a tracked
 * message that is rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using RALVIDOR.Flowster.ActivityLibrary.JSON.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


using System.IO;

namespace RALVIDOR.Flowster.ActivityLibrary.JSON.Activities
{
    [ActivityTreePath("Flowster Solutions/JSON"), ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png"),
    Designer(typeof(EditJsonNodeValueDesigner)), DisplayName("EditJsonNodeValue"), ShowInToolbox(true), CustomDescription("Edits the value of the node given by a certain XPath")]

    public sealed class EditJsonNodeValue : RALVIDORActivityBase
    {
        #region Properties


        /// <summary>
        /// Used only when FilePath is blank and JsonStringUsing is empty; if this is null as well,
        /// the input stays empty and parsing fails in Execute.
        /// </summary>
        [Category("Parameters"), DisplayName("JsonString"), Description("The input JSON String.This parameter should be bound to a Resulting Json String parameter from a JSON activity"), Browsable(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue(""), ShowDropDownAttribute(true)]
        public InArgument<string> JsonString { get; set; }


        /// <summary>
        /// Any non-blank value wins over both JsonStringUsing and JsonString, and the whole file is
        /// read as the input text.
        /// </summary>
        [Category("Parameters"), DisplayName("FilePath"), Description("The disk path of the json file you wish to use as source for this activity. This takes precedence over the JsonString parameter"), Browsable(true),
        Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue(""), ShowDropDownAttribute(true)]
        public InArgument<string> FilePath { get; set; }


        /// <summary>
        /// Handed to JToken.SelectToken, so it follows Json.NET path syntax; a path that matches
        /// nothing makes SelectToken return null, and the Replace call then throws into the catch
        /// block.
        /// </summary>
        [RequiredArgument]

        [Category("Parameters"), DisplayName("XPath"), Description("The XPath of the node you wish to modify.  For example: root.node_name.editing_node. In case of more root elements included in an array, you can specify which element to use as follows: [0].root.node_name.editing_node"), Browsable(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue(""), ShowDropDownAttribute(true)]
        public InArgument<string> XPath { get; set; }



        /// <summary>
        /// Read only when ValueStringUsing is empty; if both are empty, the node is set to an empty
        /// string.
        /// </summary>
        [Category("Parameters"), DisplayName("Value"), Description("The text value of the node."), Browsable(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue(""), ShowDropDownAttribute(true)]
        public InArgument<string> NodeValue { get; set; }


        /// <summary>
        /// Combined as Filename + ".json", so "data" is saved as data.json; a null name still
        /// yields a file called .json.
        /// </summary>
        [Category("Parameters"), DisplayName("Filename"), Description("(Optional) Enter the file name"), Browsable(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue(""), ShowDropDownAttribute(true)]
        public InArgument<string> Filename { get; set; }


        /// <summary>
        /// Writing happens only when this is non-blank, and only after JsonOutput has been set, so
        /// a failed write still leaves JsonOutput assigned.
        /// </summary>
        [Category("Parameters"), DisplayName("FolderPath"), Description("(Optional) Specifies a path on disk where the json file should be saved. Leave empty if you do not wish to save on disk"), Browsable(true),
        Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue(""), ShowDropDownAttribute(true)]
        public InArgument<string> FolderPath { get; set; }




        /// <summary>
        /// Holds the unindented serialization of the whole edited document, not just the edited
        /// node.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Resulting JSON string"), Description("Outputs the resulting JSON String.(This parameter can be used as Input for JsonString parameter for activities under JSON category)"),
        Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public OutArgument<string> JsonOutput { get; set; }



        /// <summary>
        /// A plain string rather than an argument, so it is fixed in the designer and resolved at
        /// run time; when non-empty it beats JsonString but not FilePath.
        /// </summary>
        [Category("Parameters"), DisplayName("JsonStringFormatted"), Description("The input JSON String.This parameter should be bound to a Resulting Json String parameter from a JSON activity. Use $using:variableName for external workflow variables/arguments or ${using:varname.propertyName[index]} when using properties and/or indexes"), Browsable(true),
        Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue(""), ShowDropDownAttribute(true)]
        public string JsonStringUsing { get; set; }




        /// <summary>
        /// Handled the same way as JsonStringUsing; when non-empty, NodeValue is ignored.
        /// </summary>
        [Category("Parameters"), DisplayName("ValueStringFormatted"), Description("The text value of the node.This parameter should be bound to a Resulting Json String parameter from a JSON activity. Use $using:variableName for external workflow variables/arguments or ${using:varname.propertyName[index]} when using properties and/or indexes"), Browsable(true),
        Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue(""), ShowDropDownAttribute(true)]
        public string ValueStringUsing { get; set; }

        #endregion

        #region Constructor

        public EditJsonNodeValue()
        { }

        #endregion


        protected override void Execute(NativeActivityContext context)
        {

            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    string j = string.Empty;

                    if (string.IsNullOrWhiteSpace(this.FilePath.Get(context)))
                    {
                        if (JsonStringUsing != null && JsonStringUsing != "")
                        {
                            HashSet<string> JsonStringUsingVariables;
                            // The first call yields the script text and the set of referenced
                            // variable names; the second needs that set and the context to
                            // substitute current values, so the two calls must run in this order.
                            j = InlineScriptDialog.RemoveUsingPrefix(JsonStringUsing, out JsonStringUsingVariables, false);

                            j = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, j, JsonStringUsingVariables, false);
                        }
                        else if (this.JsonString.Get(context) != null)
                        {
                            j = this.JsonString.Get(context);
                        }
                        
                    }
                    else
                    { j = File.ReadAllText(this.FilePath.Get(context)); }

                    string val = "";
                    // Parsing comes before the value is built, so malformed input fails here
                    // before any value script is evaluated.
                    JToken jObj = JToken.Parse(j); 
                    if (!string.IsNullOrEmpty(ValueStringUsing)) { 
                        HashSet<string> JsonStringUsingVariables; 
                        val = InlineScriptDialog.RemoveUsingPrefix(ValueStringUsing, out JsonStringUsingVariables, false); 

                        val = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, val, JsonStringUsingVariables, false); 
                    }
                    else if (!string.IsNullOrEmpty(this.NodeValue.Get(context)))
                    {
                        val = this.NodeValue.Get(context);
                    }
                    // val is converted to a JSON string value, so a NodeValue of 5 replaces the
                    // node with "5" in quotes, not the number 5, and an object or array node is
                    // replaced whole by that string.
                    jObj.SelectToken(this.XPath.Get(context)).Replace(val);

                    j = JsonConvert.SerializeObject(jObj);
                    this.JsonOutput.Set(context, j);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) {
                        TrackData("Resulting JSON string", j, context); 
                    }

                    if (!String.IsNullOrWhiteSpace(this.FolderPath.Get(context)))
                    {
                        File.WriteAllText(Path.Combine(this.FolderPath.Get(context), this.Filename.Get(context) + ".json"), j);
                    }

                }
                catch (Exception ex)
                {
                    // Only message text is kept; the exception rethrown below carries this text
                    // but not the original exception.
                    string sError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && (ex.InnerException.ToString().Length > 0))
                    {
                        sError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", sError, context);

                    // When StopOnError is not "Yes", the activity ends normally, and JsonOutput
                    // stays unset if the failure came before it was assigned.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(sError);
                    }

                }
            }


        }
        
    }
}

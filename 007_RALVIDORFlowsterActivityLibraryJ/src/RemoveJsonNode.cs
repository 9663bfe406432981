/*
 * Deletes the node at a path from a JSON document and outputs what remains as compact JSON text.
 * Execute reads the input from FilePath or JsonString, parses it with Json.NET, removes the
 * selected token's parent, then sets JsonOutput, may track it and may write it to FolderPath as
 * Filename.json. Errors become a tracked message and are rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.JSON.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.IO;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.JSON.Activities
{
    [ActivityTreePath("Flowster Solutions/JSON"), ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png"),
    Designer(typeof(RemoveJsonNodeDesigner)), DisplayName("RemoveJsonNode"), ShowInToolbox(true), CustomDescription("Removes the node given by a certain XPath")]

    public sealed class RemoveJsonNode : RALVIDORActivityBase
    {
        #region Properties


        [Category("Parameters"), DisplayName("JsonString"), Description("The input JSON String.This parameter should be bound to a Resulting Json String parameter from a JSON activity"), Browsable(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue(""), ShowDropDownAttribute(true)]
        public InArgument<string> JsonString { get; set; }


        /// <summary>
        /// Any non-blank value is read as the whole input and JsonString is ignored; there is no
        /// inline-script source here.
        /// </summary>
        [Category("Parameters"), DisplayName("FilePath"), Description("The disk path of the json file you wish to use as source for this activity. This takes precedence over the JsonString parameter"), Browsable(true),
        Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue(""), ShowDropDownAttribute(true)]
        public InArgument<string> FilePath { get; set; }


        /// <summary>
        /// Resolved with JToken.SelectToken; a path with no match gives null, and reading its
        /// Parent then throws into the catch block.
        /// </summary>
        [RequiredArgument]

        [Category("Parameters"), DisplayName("XPath"), Description("The XPath of the node you wish to modify.  For example: root.node_name.editing_node. In case of more root elements included in an array, you can specify which element to use as follows: [0].root.node_name.editing_node"), Browsable(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue(""), ShowDropDownAttribute(true)]
        public InArgument<string> XPath { get; set; }


        /// <summary>
        /// Appended with ".json", so "data" is saved as data.json inside FolderPath.
        /// </summary>
        [Category("Parameters"), DisplayName("Filename"), Description("(Optional) Enter the file name"), Browsable(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue(""), ShowDropDownAttribute(true)]
        public InArgument<string> Filename { get; set; }


        [Category("Parameters"), DisplayName("FolderPath"), Description("(Optional) Specifies a path on disk where the json file should be saved. Leave empty if you do not wish to save on disk"), Browsable(true),
        Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue(""), ShowDropDownAttribute(true)]
        public InArgument<string> FolderPath { get; set; }




        [Category("Read-Only Output"), DisplayName("Resulting JSON string"), Description("Outputs the resulting JSON String.(This parameter can be used as Input for JsonString parameter for activities under JSON category)"),
        Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public OutArgument<string> JsonOutput { get; set; }







        #endregion

        #region Constructor

        public RemoveJsonNode()
        { }

        #endregion


        protected override void Execute(NativeActivityContext context)
        {
            
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    string j = string.Empty;
                    // With FilePath blank, the bound string is used as is; a null or empty string
                    // fails in JToken.Parse.
                    if(string.IsNullOrWhiteSpace(this.FilePath.Get(context)))
                    {
                        j = this.JsonString.Get(context);
                    }
                    else
                    { j = File.ReadAllText(this.FilePath.Get(context)); }

                    JToken jObj = JToken.Parse(j);
                    JToken element = jObj.SelectToken(this.XPath.Get(context));

                    // The parent is removed, not the token itself. For an object member the parent
                    // is its JProperty, so key and value go together: removing a.b from
                    // {"a":{"b":1,"c":2}} leaves {"a":{"c":2}}.
                    JToken parentNode = element.Parent;
                    parentNode.Remove();

                    // jObj still refers to the root, which the removal changed in place, so
                    // serializing it gives the trimmed document.
                    j = JsonConvert.SerializeObject(jObj);
                    this.JsonOutput.Set(context, j);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Resulting JSON string", j, context);
                    }

                    // The file is written only after JsonOutput is set, so a failed write is
                    // reported while the output is already assigned.
                    if (!String.IsNullOrWhiteSpace(this.FolderPath.Get(context)))
                    {
                        File.WriteAllText(Path.Combine(this.FolderPath.Get(context), this.Filename.Get(context) + ".json"), j);
                    }

                }
                catch (Exception ex)
                {
                    // Builds one message from the exception and, if present, the full text of its
                    // inner exception; the rethrown exception carries only this text.
                    string sError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && (ex.InnerException.ToString().Length > 0))
                    {
                        sError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", sError, context);

                    // Otherwise the activity completes without rethrowing, and JsonOutput stays
                    // unset if the failure came first.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(sError);
                    }

                }
            }
        }
       
    }
}

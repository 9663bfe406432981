/*
 * Reads a JSON document and returns the text of the token at a given path. The source comes from
 * FilePath when that is set, otherwise from the JsonNode string. A path that does not match is
 * treated as an error. Errors are tracked, and they are rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.JSON.Designers;
using Newtonsoft.Json.Linq;
using System;
using System.Activities;
using System.ComponentModel;
using System.IO;
using YesNo = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo;

namespace RALVIDOR.Flowster.ActivityLibrary.JSON.Activities
{
    /// <summary>
    /// This class tries to get the text value of a given json node
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [DisplayName("GetJSONNodeValue")]
    [CustomDescription("Gets the text value of a given json node")]
    [ActivityTreePath("Flowster Solutions/JSON")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetJSONNodeValueDesigner))]
    public sealed class GetJSONNodeValue : RALVIDORActivityBase
    {
        #region Parameters
        /// <summary>
        /// The input json Node string
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("JsonNodeString")]
        [System.ComponentModel.Description("The input JSON Node String")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> JsonNode
        {
            get;set;
        }
        #endregion

        #region RequiredOutput
        /// <summary>
        /// Outputs the text value of the given json node
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("NodeValue")]
        [System.ComponentModel.Description("The text value of a given node")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> NodeValue
        {
            get;set;
        }

        /// <summary>
        /// The disk path of the json file you wish to use as source for this activity. This takes precedence over the JsonNodeString parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("FilePath")]
        [System.ComponentModel.Description("The disk path of the json file you wish to use as source for this activity. This takes precedence over the JsonNodeString parameter")]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FilePath
        {
            get; set;
        }

        /// <summary>
        /// The xpath of the json Node
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("XPath")]
        [System.ComponentModel.Description("The XPath of the node you wish to get.  For example: root.node_name.editing_node. In case of more root elements included in an array, you can specify which element to use as follows: [0].root.node_name.other_node_name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> XPath
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// Does nothing unless Enabled is "Yes".
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    string jsonString = string.Empty;
                    // A non-blank FilePath wins, and JsonNode is used only when FilePath is null,
                    // empty or whitespace.
                    if(string.IsNullOrWhiteSpace(FilePath.Get(context)))
                    {
                        jsonString = this.JsonNode.Get(context);
                    }else
                    {
                        jsonString = File.ReadAllText(this.FilePath.Get(context));
                    }
                    // The path syntax is Json.NET's SelectToken syntax, so "[0].root.a" selects
                    // into the first array element.
                    var jsonNode = JToken.Parse(jsonString).SelectToken(this.XPath.Get(context));
                    if (jsonNode != null)
                    {
                        // ToString gives the raw value for a primitive and formatted JSON for an
                        // object or array. With {"a":{"b":"hi"}}, the path "a.b" gives hi without
                        // quotes, and "a" gives the indented object text.
                        this.NodeValue.Set(context, jsonNode.ToString());
                    }
                    else
                    {
                        // The exception is caught just below, so the message reaches TrackData and
                        // is rethrown only when StopOnError is Yes. Otherwise NodeValue stays
                        // unset.
                        throw new Exception("The specified XPath could not be found");
                    }
                    // Tracking reads the value back from the argument, so it records exactly what
                    // was output.
                    if (this.TrackOutputs == YesNo.Yes.ToString())
                    {
                        this.TrackData("NodeValue", this.NodeValue.Get(context), context);
                    }
                }
                catch (Exception ex)
                {
                    // The message carries the exception text and, when present, the full text of
                    // the inner exception.
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", msg, context);
                    // Without StopOnError the workflow continues after the error has only been
                    // tracked.
                    if (this.StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }
    }
}

/*
 * Turns JSON text, or the part of it at an optional path, into a JArray that later activities can
 * loop over. Execute may narrow the text with SelectToken, then deserializes it into a JArray,
 * rejects an empty result, sets JArrayResult and may track the text. Failures become a tracked
 * message, rethrown only when StopOnError is "Yes".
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

namespace RALVIDOR.Flowster.ActivityLibrary.JSON.Activities
{
    [CustomDescription("Transform a JSON String to a JArray")]
    [ActivityTreePath("Flowster Solutions/JSON"), ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png"),
    Designer(typeof(GetJSONNodeValueDesigner)), DisplayName("JSON String To JArray"), ShowInToolbox(true)]



    public sealed class JsonStringToJArray : RALVIDORActivityBase
    {

        #region Properties

        [Category("Parameters"), DisplayName("Json String"), Description("The input JSON Array as string."), Browsable(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]

        [DefaultValue(""), ShowDropDownAttribute(true)]
        public InArgument<string> JsonNode { get; set; }

        /// <summary>
        /// When set, the whole string is parsed and the token at this path is turned back into text
        /// before the array is read; when empty, the string must itself be a JSON array.
        /// </summary>
        [Category("Parameters"), DisplayName("XPath"), Description("Optional path to the jarray, if the string conatains a bigger json structure.  For example: root.node_name.editing_node. In case of more root elements included in an array, you can specify which element to use as follows: [0].root.node_name.other_node_name"), Browsable(true),
                Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]

        [DefaultValue(""), ShowDropDownAttribute(true)]
        public InArgument<string> XPath { get; set; }

        [Category("Read-Only Output"), DisplayName("JArray"), Description("Return the JSOn String as JArray. Select JToken as Foreach Datatype."),
        Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]

        [DefaultValue(""), ShowDropDownAttribute(true)]
        public OutArgument<JArray> JArrayResult { get; set; }



        #endregion

        #region Constructor

        public JsonStringToJArray()
        { }

        #endregion


        protected override void Execute(NativeActivityContext context)
        {
            
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    string sJsonString = this.JsonNode.Get(context);

                    if (!string.IsNullOrEmpty(XPath.Get(context)))
                    {
                        // The pattern match also rejects null, which SelectToken returns for a
                        // path with no match, so a missing node produces the message below instead
                        // of a null dereference.
                        if (JToken.Parse(sJsonString).SelectToken(XPath.Get(context)) is JToken arrayNode)
                        {

                            // ToString on the token gives indented JSON, which is then parsed a
                            // second time as the array.
                            sJsonString = arrayNode.ToString();
                        }
                        else { throw new Exception("The specified XPath could not be found"); }
                    }


                    string firstChar = sJsonString.Substring(0, 1);
                    string lastChar = sJsonString.Substring(sJsonString.Length - 1, 1);

                    // Text whose top level is not an array, such as an object found at XPath,
                    // cannot become a JArray and throws here.
                    JArray tempArray = JsonConvert.DeserializeObject<JArray>(sJsonString);
                    // An empty array such as [] counts as an error, so JArrayResult is set only
                    // when there is at least one element.
                    if (tempArray.Count > 0)
                    {
                        this.JArrayResult.Set(context, tempArray);
                    }
                    else { throw new Exception("JArray not found!"); }


                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Tracks the source text, not the JArray object.
                        TrackData("NodeValue", sJsonString, context);
                    }


                }
                catch (Exception ex)
                {
                    string sError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && (ex.InnerException.ToString().Length > 0))
                    {
                        sError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", sError, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(sError);
                    }

                }
            }


        }
    }
}

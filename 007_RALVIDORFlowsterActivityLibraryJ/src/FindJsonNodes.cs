/*
 * Looks up a token in a JSON document by path and returns the names of that token's direct child
 * properties as a collection of strings. The source comes from FilePath when that is set,
 * otherwise from JsonString. When the path matches, the activity sets JsonNodes to the property
 * names and OutputElementCount to their number, and it can track each name and the count. Errors
 * are tracked, and they are rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.JSON.Designers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using YesNo = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo;

namespace RALVIDOR.Flowster.ActivityLibrary.JSON.Activities
{
    /// <summary>
    /// This class tries to find and return a collection of nodes within a given json file or text by a given json filter
    /// </summary>
    [CustomDescription("Returns a collection of nodes according to some given filters")]
    [ActivityTreePath("Flowster Solutions/JSON")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("FindJsonNodes")]
    [Designer(typeof(FindJsonNodesDesigner))]
    public sealed class FindJsonNodes : RALVIDORActivityBase
    {

        #region Parameters
        /// <summary>
        /// The input Json String
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("JsonString")]
        [System.ComponentModel.Description("The input JSON String. This parameter should be bound with a Resulting Json String parameter from a JSON activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> JsonString
        {
            get;set;
        }

        /// <summary>
        /// The disk path of the json file you wish to use as source for this activity. This takes precedence over the JsonString parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("FilePath")]
        [System.ComponentModel.Description("The disk path of the json file you wish to use as source for this activity. This takes precedence over the JsonString parameter")]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FilePath
        {
            get; set;
        }

        /// <summary>
        /// The xpath of the nodes you wish to get
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("XPath")]
        [System.ComponentModel.Description("The XPath of the nodes you wish to retrieve.For example: root.node_name.finding_node. In case of more root elements included in an array, you can specify which element to use as follows: [0].root.node_name.finding_node")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> XPath
        {
            get; set;
        }
        #endregion

        #region Required Output
        /// <summary>
        /// A collection of Json strings of the nodes that correspond to the search filters
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("JsonNodes")]
        [System.ComponentModel.Description("A collection of JSON strings of the nodes that correspond to the search filters.To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bind with this parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> JsonNodes
        {
            // Holds property names only, not the JSON text of the matched children.
            get;set;
        }

        /// <summary>
        /// The number of nodes returned
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("OutputElementCount")]
        [System.ComponentModel.Description("Outputs an integer equal to the number or nodes returned")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> OutputElementCount
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// Gives JsonNodes a default, unbound argument instance.
        /// </summary>
        public FindJsonNodes()
        {
            JsonNodes = new OutArgument<Collection<string>>();
        }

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
                    // A non-blank FilePath wins, and JsonString is used only when FilePath is
                    // null, empty or whitespace.
                    if (string.IsNullOrWhiteSpace(FilePath.Get(context)))
                    {
                        jsonString = this.JsonString.Get(context);
                    }
                    else
                    {
                        jsonString = System.IO.File.ReadAllText(this.FilePath.Get(context));
                    }
                    // The path syntax is Json.NET's SelectToken syntax, so "[0].root.a" selects
                    // into the first array element. A path that matches more than one token makes
                    // SelectToken throw, which ends in the catch below.
                    var jsonNodes = JToken.Parse(jsonString).SelectToken(this.XPath.Get(context));
                    // When nothing matches, neither output is set and no error is raised.
                    if (jsonNodes != null)
                    {
                        Dictionary<string,object> nodes = new Dictionary<string, object>();
                        try
                        {
                            // Only an object converts to a Dictionary. For an array or a primitive
                            // value the conversion fails silently, the empty dictionary stays, and
                            // the outputs become an empty collection and a count of 0.
                            nodes = JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonNodes.ToString());
                        }
                        catch { }

                        var jsonNodes1 = new Collection<string>();
                        // For {"a":{"x":1,"y":{"z":2}}} with XPath "a", the collection is
                        // ["x","y"]. Only direct children are listed, and "z" is not.
                        nodes.Select(x => x.Key).ToList().ForEach(x => jsonNodes1.Add(x));
                        this.JsonNodes.Set(context, jsonNodes1);
                        if (this.TrackOutputs == YesNo.Yes.ToString())
                        {
                            // Each name is tracked under its index, for example "JsonNodes[0]".
                            for (int i = 0; i < jsonNodes1.Count; i++)
                            {
                                this.TrackData("JsonNodes[" + i.ToString() + "]", jsonNodes1[i], context);
                            }
                        }

                        // The count is read back from the argument that was just set, so it always
                        // equals the size of the collection that was stored.
                        this.OutputElementCount.Set(context, JsonNodes.Get(context).Count);
                        if (this.TrackOutputs == YesNo.Yes.ToString())
                        {
                            this.TrackData("OutputElementCount", this.JsonNodes.Get(context).Count.ToString(), context);
                        }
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

                    // When StopOnError is not Yes, the error is only tracked and the outputs may
                    // be unset.
                    if (this.StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }
    }
}

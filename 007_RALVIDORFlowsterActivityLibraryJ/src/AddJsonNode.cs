/*
 * Adds a named string value to a JSON document at a dot-separated path and creates any missing
 * path segments as nested objects. Execute loads the JSON from FilePath when it is set, or else
 * from JsonString. It splits XPath into segments and passes the parsed token to
 * AddAndPrepareNodes, which finds the deepest existing segment and attaches the new content there.
 * The result is serialized, cleaned of escape characters and of quotes around braces, and written
 * to JsonOutput. It is also saved as a .json file when FolderPath is given. Errors are tracked,
 * and they are rethrown only when StopOnError is Yes.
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
using System.ComponentModel;
using System.IO;
using System.Linq;
using YesNo = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo;

namespace RALVIDOR.Flowster.ActivityLibrary.Json.Activities
{
    /// <summary>
    /// This class tries to append a new node to all child nodes within a given JSON text or file at location specified by the XPath argument
    /// </summary>
    [CustomDescription("Adds a JSON node at a specified path in the JSON source file")]
    [ActivityTreePath("Flowster Solutions/JSON")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("AddJsonNode")]
    [Designer(typeof(AddJsonNodeDesigner))]
    public sealed class AddJsonNode : RALVIDORActivityBase
    {

        #region Parameters
        /// <summary>
        /// Enter the input Json string
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("JsonString")]
        [System.ComponentModel.Description("The Input JSON string.This parameter should be bound to a Resulting Json String parameter from a JSON activity")]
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
        /// The xpath of the node where you wish to add another node
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("XPath")]
        [System.ComponentModel.Description("The XPath where you wish the node to be inserted. If the path doesn't exist, the inexistent parts will be created.For example: root.node_name.other_node_name. In case of more root elements included in an array, you can specify which element to use as follows: [0].root.node_name.other_node_name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> XPath
        {
            get; set;
        }

        /// <summary>
        /// Enther the node name 
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("NodeName")]
        [System.ComponentModel.Description("Enter the node name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> NodeName
        {
            get;set;
        }

        /// <summary>
        /// Enter the node value
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Value")]
        [System.ComponentModel.Description("Enter the text value of the node.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> NodeValue
        {
            get;set;
        }

        /// <summary>
        /// Enter the file name
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Filename")]
        [System.ComponentModel.Description("(Optional) Enter the file name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Filename
        {
            get;set;
        }

        /// <summary>
        /// Keeps the path of the folder where the json file will be saved. If no path is specifed the json won't be saved in a file
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Save Folder Path")]
        [System.ComponentModel.Description("(Optional) Specifies a path on disk where the json file should be saved.")]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FolderPath
        {
            get;set;
        }

        #endregion

        #region Required Output
        /// <summary>
        /// Outputs the final Json string
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Resulting JSON string")]
        [System.ComponentModel.Description("Outputs the resulting JSON string. (This parameter can be used as Input for JsonString parameter for activities under JSON category)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> JsonOutput
        {
            get;set;
        }

        #endregion

        /// <summary>
        /// Does nothing unless Enabled is "Yes", so every output keeps its previous value when the
        /// activity is disabled.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    string jsonString = string.Empty;
                    // A non-blank FilePath wins, and JsonString is read only when FilePath is
                    // null, empty or whitespace.
                    if(string.IsNullOrWhiteSpace(FilePath.Get(context)))
                    {
                        jsonString = this.JsonString.Get(context);
                    }else
                    {
                        jsonString = File.ReadAllText(this.FilePath.Get(context));
                    }
                    
                    // Parsing as JToken rather than JObject lets the source be either an object or
                    // an array, and AddAndPrepareNodes handles the two cases differently.
                    JToken jsonObj = JToken.Parse(jsonString);

                    // Empty segments are dropped, so "root..a." becomes [root, a], and an empty
                    // XPath gives an empty list, which means "add at the top level".
                    List<string> xpath = XPath.Get(context).Split('.').Where(x=>!string.IsNullOrWhiteSpace(x)).ToList();

                    jsonObj = AddAndPrepareNodes(jsonObj, xpath, NodeName.Get(context), NodeValue.Get(context));

                    // AddAndPrepareNodes puts its changes back into the tree as string values that
                    // hold JSON text, so plain serialization would output them as quoted, escaped
                    // strings. Removing every backslash and the quotes around braces turns them
                    // back into nested objects. This also removes any backslash that was
                    // legitimately inside the data.
                    jsonString = JsonConvert.SerializeObject(jsonObj).Replace("\\", "").Replace("\"{","{").Replace("}\"", "}");
                    this.JsonOutput.Set(context, jsonString);
                    if (this.TrackOutputs == YesNo.Yes.ToString())
                    {
                        this.TrackData("Resulting JSON string", jsonString, context);
                    }

                    // Only null or the empty string skip saving, so a whitespace-only FolderPath
                    // still goes to Path.Combine and File.WriteAllText.
                    if (FolderPath.Get(context) != null && FolderPath.Get(context).CompareTo("") != 0)
                    {
                        // With no Filename the file is saved as "json.json", otherwise as Filename
                        // plus ".json", and an existing file of that name is overwritten.
                        if(string.IsNullOrWhiteSpace(Filename.Get(context)))
                        {
                            File.WriteAllText(Path.Combine(FolderPath.Get(context), "json.json"), jsonString);
                        }else
                        {
                            File.WriteAllText(Path.Combine(FolderPath.Get(context), Filename.Get(context) + ".json"), jsonString);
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

                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // continues with JsonOutput left unset.
                    if (this.StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the missing part of the path from the innermost segment outward, then merges it
        /// into the deepest existing token. For example, with {"root":{}}, XPath "root.a.b" and
        /// node n=v, it checks "root.a.b" and "root.a" and finds neither, so it builds
        /// {"a":{"b":{"n":"v"}}}. "root" exists, so "a" is added to it. The nodes list is shortened
        /// in place, and the returned token replaces the caller's root.
        /// </summary>
        private JToken AddAndPrepareNodes(JToken root, List<string> nodes, string newNode, string newValue)
        {
            // d holds the wrapper that is being built in the current pass, while newNodeDictionary
            // holds everything built so far, starting with just the new name/value pair.
            Dictionary<string, object> d = new Dictionary<string, object>();
            Dictionary<string, object> newNodeDictionary = new Dictionary<string, object>
            {
                { newNode, newValue }
            };
            // The loop ends either when the current path resolves or when every segment has been
            // consumed.
            var lastNode = nodes.LastOrDefault();

            while (lastNode != null)
            {
                // SelectToken returns null for a path that does not match, which is what drives
                // the loop outward.
                var node = root.SelectToken(string.Join(".", nodes));
                if (node != null)
                {
                    break;
                }
                else
                {
                    // Wraps the content built so far under the missing segment's name, so each
                    // pass adds one level of nesting.
                    d.Add(nodes.Last(), newNodeDictionary);
                    //remove the last node for the next iteration
                    nodes.Remove(lastNode);
                    lastNode = nodes.LastOrDefault();
                    // The wrapper becomes the content for the next, shallower pass, and a fresh
                    // dictionary is started for the next wrapper.
                    newNodeDictionary = d;
                    d = new Dictionary<string, object>();
                }
            }

            // Some prefix of the path exists, and the token at that prefix becomes the parent of
            // the single top key of newNodeDictionary.
            if (nodes.Any())
            {
                // The existing parent is round-tripped through a Dictionary so the new key can be
                // added. Dictionary.Add throws if that key already exists, and the catch in
                // Execute then handles it.
                var newParent = JsonConvert.DeserializeObject<Dictionary<string, object>>((root.SelectToken(string.Join(".", nodes))).ToString());
                newParent.Add(newNodeDictionary.Keys.First(), newNodeDictionary.Values.First());
                string jsonString = JsonConvert.SerializeObject(newParent);
                // The implicit string-to-JToken conversion stores the merged object as a JSON
                // string value, which is what the cleanup in Execute later unwraps.
                root.SelectToken(string.Join(".", nodes)).Replace(jsonString);
            }
            else if (root.Type == JTokenType.Array)
            {

                // No part of the path exists and the root is an array, so the whole chain is built
                // into a fresh object through recursion and appended after the array's last
                // element.
                JToken newArrayItem = AddAndPrepareNodes(new JObject(), nodes, newNode, newValue);
                root.Children().Last().AddAfterSelf(newArrayItem);
            }
            else
            {
                // No part of the path exists and the root is an object, so the chain is merged at
                // the top level, with the same duplicate-key behaviour as above.
                var newParent = JsonConvert.DeserializeObject<Dictionary<string, object>>(root.ToString());
                newParent.Add(newNodeDictionary.Keys.First(), newNodeDictionary.Values.First());
                // The root itself becomes a string value holding the merged JSON, which is why the
                // return value and not the original token must be used.
                root = JsonConvert.SerializeObject(newParent);
            }

            return root;
        }
    }
}

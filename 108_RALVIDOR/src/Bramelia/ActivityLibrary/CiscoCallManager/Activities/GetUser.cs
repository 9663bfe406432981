
/*
 * Fetches one Cisco Call Manager end user and flattens the reply into string dictionaries for
 * later workflow steps. Execute builds a namespaced getUser request holding the user id and posts
 * it through the CallManagerSession passed in Connection. On HTTP OK it loads the body as XML and
 * hands every user element to GetFullOutput. GetFullOutput returns a pair of collections: one with
 * a single dictionary of leaf fields, and one with a dictionary per nested element whose keys join
 * tag names with underscores and indexes. Non-OK replies are only tracked, and caught exceptions
 * are rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.ServiceModel;
using System.Xml;
using System.Xml.Linq;
using System.Collections.ObjectModel;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    /// <summary>
    /// Runs only when Enabled equals the text of YesNoEditor.YesNo.Yes; TrackOutputs and
    /// StopOnError are compared the same way, so any other string counts as No.
    /// </summary>
    [DisplayName("Get Enduser")]
    [CustomDescription("Gets the details for the specified user id")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ActivityTreePathAttribute("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(GetHuntListDesigner))]
    public sealed class GetUser : RALVIDORActivityBase
    {
        public GetUser()
        {
        }

        /// <summary>
        /// Passed unchanged as the text of the userid element; Execute does no blank or null check
        /// of its own.
        /// </summary>
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgumentAttribute()]
        [Category("Parameters")]
        [DisplayName("User Id")]
        [Description("Enter the user id")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        public InArgument<string> UserId { get; set; }

        /// <summary>
        /// Execute casts this value straight to CallManagerSession, so any other object raises
        /// InvalidCastException, which the catch block turns into a tracked message.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Cisco Call Manager Connection. The Output from Connect To Cisco Call Manager activity should be used as Input for this parameter.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgumentAttribute()]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// When set, this holds exactly two inner collections: index 0 wraps one dictionary of leaf
        /// user fields, and index 1 holds one dictionary per nested user element that produced any
        /// key.
        /// </summary>
        [DefaultValue("")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [Category("Read-Only Output")]
        [DisplayName("Output User Collection")]
        [Description("Outputs a collection of collection of dictionaries containing the " +
"complete User properties. To use the elements of the collection, for the main collection, use the 'GetDictionaryValue' activity with the keys: " +
"'calendarPresence','homeCluster','selfService','userid','userLocale', 'mailid', 'manager', 'serviceProfile', 'subscribeCallingSearchSpaceName', " +
"for information with children, the key must be composed by parentTagName_subTagName_index (the index must be set just in case of multiple " +
"subtags with the same name) e.g. " +
"'associatedDevices_device_0', 'associatedDevices_device_1', " +
"'ctiControlledDeviceProfiles_profileName', " +
"'primaryExtension_pattern', 'primaryExtension_routePartitionName', " +
"'extensionsInfo_extension_sortOrder', 'extensionsInfo_extension_pattern', 'extensionsInfo_extension_routePartition' ")]
        [ShowDropDownAttribute(true)]
        public OutArgument<Collection<Collection<Dictionary<string, string>>>> OutputUserCollection { get; set; }

        /// <summary>
        /// Flattens user elements in two shapes. Direct children with no element children become
        /// name/value pairs in one shared dictionary, while each child that has element children
        /// gets its own dictionary of underscore-joined keys. A zero-based index suffix is added
        /// only when a tag name occurs more than once among its siblings.
        /// </summary>
        private Collection<Collection<Dictionary<string, string>>> GetFullOutput(XmlNodeList nodeList)
        {
            var completeUserCollection = new Collection<Collection<Dictionary<string, string>>>();

            // Shared by every node in nodeList, so with several user elements their leaf fields
            // land in the same dictionary.
            var properties = new Dictionary<string, string>();
            var properties2 = new Collection<Dictionary<string, string>>();

            foreach (XmlNode n in nodeList)
            {
                if (n.ChildNodes.Count >= 1)
                {
                    foreach (XmlNode user in n.ChildNodes)
                    {
                        // Text-only children such as userid or mailid count as leaves even if they
                        // carry attributes; only element children make a node nested.
                        if (!user.ChildNodes.OfType<XmlElement>().Any())
                        {
                            // Dictionary.Add throws ArgumentException for a repeated leaf name,
                            // for example the same tag in two user elements, and Execute's catch
                            // reports it.
                            properties.Add(user.Name, user.InnerText);
                        }
                        else
                        {
                            var parentTagName = user.Name;
                            // Filled by both branches below for this one parent, and kept only if
                            // it ends up non-empty.
                            var properties3 = new Dictionary<string, string>();
                            foreach (XmlNode child in user.ChildNodes)
                            {
                                // The branch is chosen per child, yet each branch walks all
                                // element children of the parent again, so the ContainsKey checks
                                // are what stop repeated passes from adding a key twice.
                                if (!child.ChildNodes.OfType<XmlElement>().Any())
                                {
                                    // Siblings are grouped by tag name. For associatedDevices with
                                    // two device children the group has Count 2, giving keys
                                    // associatedDevices_device_0 and associatedDevices_device_1,
                                    // while a single primaryExtension/pattern gives
                                    // primaryExtension_pattern.
                                    foreach (var group in user.ChildNodes.OfType<XmlElement>().GroupBy(a => a.Name).Select(a => a.ToList()))
                                    {
                                        int i = 0;
                                        bool indexed = group.Count > 1;
                                        foreach (XmlNode node in group)
                                        {
                                            string key = parentTagName + "_" + node.Name + (indexed ? "_" + i++ : "");
                                            if (!properties3.ContainsKey(key))
                                            {
                                                properties3.Add(key, node.InnerText);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Keys here go three levels deep: subKey names the parent and
                                    // child, itemKey the grandchild, and leafKey the
                                    // great-grandchild. For extensionsInfo with one extension
                                    // holding a text-only sortOrder, subKey is
                                    // extensionsInfo_extension and sortOrder has no leaves, so the
                                    // key is extensionsInfo_extension_sortOrder.
                                    foreach (var group in user.ChildNodes.OfType<XmlElement>().GroupBy(a => a.Name).Select(a => a.ToList()))
                                    {
                                        int j = 0;
                                        bool indexed = group.Count > 1;
                                        foreach (XmlNode subNode in group)
                                        {
                                            string subKey = parentTagName + "_" + subNode.Name + (indexed ? "_" + j++ : "");
                                            // A child element with no element children of its own
                                            // yields no key at this depth.
                                            foreach (var subGroup in subNode.ChildNodes.OfType<XmlElement>().GroupBy(a => a.Name).Select(a => a.ToList()))
                                            {
                                                int k = 0;
                                                bool subIndexed = subGroup.Count > 1;
                                                foreach (XmlNode item in subGroup)
                                                {
                                                    // Index k is added to itemKey for leaf keys only;
                                                    // the leafless key below uses item.Name alone, so
                                                    // for repeated leafless items the ContainsKey guard
                                                    // keeps the first value.
                                                    string itemKey = item.Name + (subIndexed ? "_" + k++ : "");
                                                    var leafGroups = item.ChildNodes.OfType<XmlElement>().GroupBy(a => a.Name).Select(a => a.ToList());
                                                    foreach (var leafGroup in leafGroups)
                                                    {
                                                        int l = 0;
                                                        bool leafIndexed = leafGroup.Count > 1;
                                                        foreach (XmlNode leaf in leafGroup)
                                                        {
                                                            string leafKey = leaf.Name + (leafIndexed ? "_" + l++ : "");
                                                            string key = subKey + "_" + itemKey + "_" + leafKey;
                                                            if (!properties3.ContainsKey(key))
                                                            {
                                                                properties3.Add(key, leaf.InnerText);
                                                            }
                                                        }
                                                    }

                                                    // Items with only text become subKey_itemName keys
                                                    // rather than three-part keys.
                                                    if (!leafGroups.Any())
                                                    {
                                                        string key = subKey + "_" + item.Name;
                                                        if (!properties3.ContainsKey(key))
                                                        {
                                                            properties3.Add(key, item.InnerText);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Nested elements that produced no keys add no empty dictionary to the
                            // second collection.
                            if (properties3.Count > 0)
                            {
                                properties2.Add(properties3);
                            }
                        }
                    }
                }
            }

            // The result always has two entries, even for an empty nodeList: a one-item collection
            // around the leaf dictionary, then the nested dictionaries in document order.
            var collection = new Collection<Dictionary<string, string>> { properties };

            completeUserCollection.Add(collection);
            completeUserCollection.Add(properties2);
            return completeUserCollection;
        }

        /// <summary>
        /// Builds the request, posts it, and on success parses and publishes the user; every
        /// exception inside, including XML parse errors, is caught below.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity returns before reading any argument, so OutputUserCollection is
            // not set.
            if (this.Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            // Use try-catch blocks if the activity should not 
            // stop the workflow in case an exception is thrown
            try
            {
                CallManagerSession session = (CallManagerSession)this.Connection.Get(context);

                // Only the root element carries the session's namespace; userid is created without
                // a namespace.
                XElement root = new XElement(CallManagerSession.ns + "getUser");

                XElement tempElem1 = new XElement("userid", this.UserId.Get(context));
                root.Add(tempElem1);
                // The returned pair's Key is compared with an HTTP status code and its Value is
                // loaded as the XML body below.
                var response = session.Invoke(CallManagerSession.InvokeMethod.POST, root);
                Collection<KeyValuePair<string, string>> outputResult = new Collection<KeyValuePair<string, string>>();
                if (response.Key == System.Net.HttpStatusCode.OK)
                {
                    var xmlResponse = new XmlDocument();
                    xmlResponse.LoadXml(response.Value);
                    // With no user element in the reply, the output is left unset and nothing is
                    // tracked.
                    if (xmlResponse.GetElementsByTagName("user")[0] != null)
                    {
                        var x = GetFullOutput(xmlResponse.GetElementsByTagName("user"));
                        this.OutputUserCollection.Set(context, x);
                        // Tracks each key and value as one line, with a dashed separator after
                        // every dictionary.
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            foreach (var collection in x)
                            {
                                foreach (var dictionary in collection)
                                {
                                    foreach (var keyValuePair in dictionary)
                                    {
                                        this.TrackData(string.Empty, $"{keyValuePair.Key} {keyValuePair.Value}", context);
                                    }

                                    this.TrackData(string.Empty, "---------------------------------", context);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A non-OK status throws nothing; the status code and body are recorded only
                    // when tracking is on, and the output is not set.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData(string.Empty, $"Get User failed", context);
                        this.TrackData("Status Code", response.Key.ToString(), context);
                        this.TrackData("Response", response.Value, context);
                    }
                }
            }
            catch (Exception ex)
            {
                // The inner exception is appended in full, stack trace included, because ToString
                // is used rather than Message.
                string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }

                this.TrackData(string.Empty, msg, context);
                // With StopOnError set, the message is rethrown as a plain Exception to halt the
                // workflow; otherwise the activity ends after tracking it.
                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(msg);
                }
            }
        }
    }
}

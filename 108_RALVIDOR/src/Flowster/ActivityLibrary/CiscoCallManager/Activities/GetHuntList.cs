/*
 * Fetches one hunt list from a Cisco Call Manager session as a workflow activity and exposes it in
 * two shapes. Execute builds a getHuntList request holding the configured name and posts it
 * through the CallManagerSession passed in as Connection. On an OK status it parses the XML reply.
 * The first huntList element fills a flat key/value collection of six fields, while GetFullOutput
 * walks all huntList elements to build nested collections of dictionaries that also cover line
 * group members. The inherited Enabled, TrackOutputs and StopOnError settings are compared with
 * the string form of YesNo.Yes, and they decide whether the activity runs, what gets tracked and
 * whether failures are rethrown.
 */
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net;
using System.Xml;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    #region Public Classes

    /// <summary>
    /// Get Hunt List
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Hunt List")]
    [CustomDescriptionAttribute("Gets the specified hunt list's information")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(GetHuntListDesigner))]
    public sealed class GetHuntList : RALVIDORActivityBase
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public GetHuntList() : base()
        {
        }

        #endregion Constructor

        #region Arguments

        /// <summary>
        /// Hunt List Name
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Hunt List Name")]
        [Description("Enter the name for the hunt list to be retrieved")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> HuntListName { get; set; }

        /// <summary>
        /// Connection to Cisco Call Manager
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Cisco Call Manager Connection. The Output from Connect To Cisco Call Manager activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> Connection { get; set; }

        /// <summary>
        /// Output Hunt List
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Hunt List")]
        [Description("Outputs a collection of KeyValuePairs containing the Hunt List properties. To use the elements of the collection, use the 'Get KeyValuePair' activity with the keys: 'uuid','name','description','callManagerGroupName','routeListEnabled' and 'voiceMailUsage'")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<KeyValuePair<String, String>>> OutputHuntList { get; set; }

        /// <summary>
        /// Output Hunt Collection
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Hunt Collection")]
        [Description("Outputs a collection of collection of dictionaries containing the complete Hunt properties. To use the elements of the collection, for the main collection, use the 'GetDictionaryValue' activity with the keys: 'uuid','name','description','callManagerGroupName','routeListEnabled' and 'voiceMailUsage' and for the members collections use as keys:'uuid','lineGroupName','selectionOrder'")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<Dictionary<String, String>>>> OutputHuntCollection { get; set; }

        #endregion Arguments

        #region Functions
        /// <summary>
        /// Turns each huntList node into a one-element collection holding a dictionary of its uuid
        /// attribute and child element texts. Each child of a members element becomes its own
        /// one-element collection with a dictionary of that member's uuid and child texts. For a
        /// single hunt list with two members the result is [[main], [member1], [member2]]: the main
        /// collection comes first, then every collection held in memberCollection. A null list
        /// gives an empty result.
        /// </summary>
        private Collection<Collection<Dictionary<String, String>>> GetFullOutput(XmlNodeList nodeList)
        {
            Collection<Collection<Dictionary<String, String>>> CompleteCollection = new Collection<Collection<Dictionary<string, string>>>();

            // Declared outside the node loop, so members gathered for one huntList node remain in
            // it while later nodes are processed, and all of them are appended after each node's
            // main collection.
            List<Collection<Dictionary<String, String>>> memberCollection = new List<Collection<Dictionary<String, String>>>();

            if (nodeList != null)
            {
                foreach (XmlNode node in nodeList)
                {
                    Collection<Dictionary<String, String>> mainCollection = new Collection<Dictionary<String, String>>();
                    Dictionary<String, String> mainDictionary = new Dictionary<String, String>();

                    // The uuid comes from the node's attribute rather than a child element. If the
                    // attribute is absent, the indexer yields null and reading InnerText throws,
                    // which Execute's catch handles.
                    if (!mainDictionary.ContainsKey("uuid"))
                        mainDictionary.Add("uuid", node.Attributes["uuid"].InnerText);

                    foreach (XmlNode mainNodes in node.ChildNodes)
                    {
                        // Every child except members is stored by its element name with its text,
                        // so the keys follow whatever elements the reply contains, such as name or
                        // description.
                        if (mainNodes.Name != "members")
                        {
                            // If two children share a name, the first one's text is kept and later
                            // ones are skipped, avoiding the exception Dictionary.Add would throw
                            // on a duplicate key.
                            if (!mainDictionary.ContainsKey(mainNodes.Name))
                                mainDictionary.Add(mainNodes.Name, mainNodes.InnerText);
                        }
                        else if (mainNodes.Name == "members")
                        {
                            // Each member element becomes one collection wrapping a single
                            // dictionary, keyed by its uuid attribute plus its child element
                            // names, such as lineGroupName and selectionOrder.
                            foreach (XmlNode memberNodes in mainNodes.ChildNodes)
                            {
                                Collection<Dictionary<String, String>> memberDictionary = new Collection<Dictionary<string, string>>();
                                Dictionary<String, String> memberDict = new Dictionary<String, String>();
                                if (!memberDict.ContainsKey("uuid"))
                                    memberDict.Add("uuid", memberNodes.Attributes["uuid"].InnerText);

                                foreach (XmlNode member in memberNodes.ChildNodes)
                                {
                                    // Duplicate child names within a member keep only the first
                                    // value, as for the main fields.
                                    if (!memberDict.ContainsKey(member.Name))
                                        memberDict.Add(member.Name, member.InnerText);
                                }
                                memberDictionary.Add(memberDict);
                                memberCollection.Add(memberDictionary);
                            }
                        }
                    }
                    // The node's own collection is added before the member collections, so
                    // consumers find the hunt list fields ahead of the member entries.
                    mainCollection.Add(mainDictionary);
                    CompleteCollection.Add(mainCollection);

                    foreach (Collection<Dictionary<string, string>> memberCol in memberCollection)
                    {
                        CompleteCollection.Add(memberCol);
                    }
                }
            }
            return CompleteCollection;
        }
        #endregion Functions

        #region Execute Method

        /// <summary>
        /// Execute method for the activity (must be overridden).
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than the string form of Yes, nothing runs and neither
            // output is set.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The cast throws InvalidCastException if the Connection input is not a
                    // CallManagerSession, and the catch below reports it.
                    CallManagerSession conn = (CallManagerSession)Connection.Get(context);
                    // The request element uses the session's namespace, while the name child is
                    // created without a namespace.
                    XElement searchCriteria = new XElement(CallManagerSession.ns + "getHuntList");
                    searchCriteria.Add(new XElement("name", HuntListName.Get(context)));

                    // Invoke returns the HTTP status together with the response body. Only OK
                    // leads to parsing; any other status leaves result empty.
                    KeyValuePair<HttpStatusCode, string> strOutput = conn.Invoke(CallManagerSession.InvokeMethod.POST, searchCriteria);

                    Collection<KeyValuePair<string, string>> result = new Collection<KeyValuePair<string, string>>();

                    if (strOutput.Key == HttpStatusCode.OK)
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(strOutput.Value);

                        // XmlNodeList's indexer returns null when no huntList element exists. In
                        // that case result stays empty and OutputHuntCollection is never set.
                        XmlNode nodes = doc.GetElementsByTagName("huntList")[0];

                        if (nodes != null)
                        {
                            result.Add(new KeyValuePair<string, string>("uuid", nodes.Attributes["uuid"].InnerText));
                            // SelectSingleNode looks for a direct child with this name. A missing
                            // element returns null, and reading its InnerText throws, which sends
                            // control to the catch before any output is set.
                            result.Add(new KeyValuePair<string, string>("name", nodes.SelectSingleNode("name").InnerText));
                            result.Add(new KeyValuePair<string, string>("description", nodes.SelectSingleNode("description").InnerText));
                            result.Add(new KeyValuePair<string, string>("callManagerGroupName", nodes.SelectSingleNode("callManagerGroupName").InnerText));
                            result.Add(new KeyValuePair<string, string>("routeListEnabled", nodes.SelectSingleNode("routeListEnabled").InnerText));
                            result.Add(new KeyValuePair<string, string>("voiceMailUsage", nodes.SelectSingleNode("voiceMailUsage").InnerText));

                            // The full output is built from every huntList element in the reply,
                            // not only the first one used for the flat result.
                            Collection<Collection<Dictionary<string, string>>> fullResult = GetFullOutput(doc.GetElementsByTagName("huntList"));
                            OutputHuntCollection.Set(context, fullResult);

                            if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                // Each dictionary's pairs are tracked as "key value" lines
                                // followed by a dashed separator, so the main fields and each
                                // member appear as separate blocks.
                                foreach (Collection<Dictionary<String, String>> col in fullResult)
                                {
                                    foreach (Dictionary<String, String> dictionary in col)
                                    {
                                        foreach (KeyValuePair<string, string> keyValuePair in dictionary)
                                            base.TrackData("", keyValuePair.Key + " " + keyValuePair.Value, context);

                                        base.TrackData("", "---------------------------------", context);
                                    }
                                }
                            }
                        }
                    }
                    else if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Failure details are tracked only when TrackOutputs is Yes. Otherwise a
                        // non-OK status passes silently and the empty result is still written.
                        base.TrackData("", "Get hunt list failed", context);
                        base.TrackData("Status Code", strOutput.Key.ToString(), context);
                        base.TrackData("Response", strOutput.Value, context);
                    }

                    // Set on both the OK and non-OK paths, so callers get an empty collection
                    // rather than no value when the request fails or no huntList is found.
                    OutputHuntList.Set(context, result);
                }
                catch (Exception e)
                {
                    // Builds the message reported to tracking and carried by the rethrown
                    // exception.
                    string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    // The inner exception's full text, including its stack trace, is appended only
                    // when one exists.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        message = message + "\n" + "Additional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    // The error is tracked regardless of TrackOutputs.
                    base.TrackData("", message, context);

                    // With StopOnError set to Yes, a new exception carrying the message stops the
                    // workflow. Otherwise the error is swallowed, and outputs not yet set stay
                    // unset.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }

        #endregion Execute Method
    }

    #endregion Public Classes
}

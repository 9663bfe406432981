/*
 * Workflow activity that asks a Cisco Call Manager session for one line and passes its fields to
 * later activities in two shapes. Execute builds a getLine request from the optional pattern and
 * route partition arguments and posts it through the session given in Connection. On an OK status
 * it reads the returned XML. A flat list of fifteen fixed fields comes from the first line
 * element, while GetFullOutput walks every line element and sorts its children into plain values,
 * call-forward settings and associated devices. When outputs are tracked each entry is logged; any
 * exception is logged and rethrown only when StopOnError is Yes.
 */
using System;
using System.ComponentModel;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Net;
using System.Xml;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Activities.Presentation;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    /// <summary>
    /// Gets the specified line
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Line")]
    [CustomDescription("Gets the specified line")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetLineDesigner))]
    public sealed class GetLine : RALVIDORActivityBase
    {
        #region Constructors

        public GetLine()
            : base()
        { }

        #endregion Constructors

        #region Properties

        #region Parameters

        /// <summary>
        /// Sent as the pattern element of the request only when its value is not null; an empty
        /// string still produces an empty pattern element.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Line pattern")]
        [Description("Enter the pattern for the line to be retrieved")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LinePattern { get; set; }

        /// <summary>
        /// Added as routePartitionName after the pattern element, under the same null rule as
        /// LinePattern, so either or both may be left out of the request.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Route Partition Name")]
        [Description("Enter the route partition name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RoutePartitionName { get; set; }

        /// <summary>
        /// Typed as object for the designer but cast to CallManagerSession in Execute, so any other
        /// value makes the cast throw and ends in the catch block's error handling.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Cisco Call Manager Connection. The Output from Connect To Cisco Call Manager activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        #endregion Parameters

        #region Outputs

        /// <summary>
        /// Set on every run that reaches the end of the try block: after an OK response it holds
        /// the fifteen pairs read from the first line element, and for any other status it is
        /// empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Line")]
        [Description("Outputs a collection of KeyValuePairs containing the line properties. " +
                     "To use the elements of the collection, use the 'Get KeyValuePair' activity with the keys: 'uuid', 'description', 'active', " +
                     "'routePartitionName', 'callForwardAll', 'callForwardBusy', 'callForwardNoAnswer', 'callForwardNoCoverage', 'callForwardOnFailure', " +
                     "'callForwardNotRegistered', 'callPickupGroupName', 'autoAnswer', 'alertingName', 'presenceGroupName' and 'rejectAnonymousCall'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<KeyValuePair<string, string>>> OutputLine { get; set; }

        /// <summary>
        /// Only set after an OK response; holds exactly three collections built by GetFullOutput,
        /// in the order main values, call-forward dictionaries, associated-device dictionaries.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Line Content")]
        [Description("Outputs a collection of collections of dictionaries containing the complete line properties. " +
                     "To use the elements of the collection, firstly use the 'Get Element from Collection' activity to retrieve one collection, then use the " +
                     "'GetDictionaryValue' activity with the keys:'uuid', 'description', 'active', " +
                     "'routePartitionName', 'callForwardAll', 'callForwardBusy', 'callForwardNoAnswer', 'callForwardNoCoverage', 'callForwardOnFailure', " +
                     "'callForwardNotRegistered', 'callPickupGroupName', 'autoAnswer', 'alertingName', 'presenceGroupName' and 'rejectAnonymousCall'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<Dictionary<string, string>>>> OutputLineContent { get; set; }

        #endregion Outputs

        #endregion Properties

        #region Private Methods

        /// <summary>
        /// Flattens the children of every node in nodeList into dictionaries and returns three
        /// collections. Index 0 holds a single dictionary of simple values, index 1 one dictionary
        /// per call-forward element, and index 2 one dictionary per associated-devices element. An
        /// element with two or more children whose name matches neither prefix is left out.
        /// </summary>
        private Collection<Collection<Dictionary<string, string>>> GetFullOutput(XmlNodeList nodeList)
        {
            // Both prefixes are matched with StartsWith, so callForwardAll, callForwardBusy and
            // every other name beginning with callForward fall into the same collection.
            string callForward = "callForward";
            string associatedDevices = "associatedDevices";
            bool isCallForwardFirst = false;
            bool isGroupFirst = false;
            // One dictionary is shared by all nodes in nodeList, so keys from every line element
            // land together; Dictionary.Add throws on a repeated name, for example when two line
            // elements both carry description, and Execute's catch block then reports it.
            Dictionary<string, string> mainDictionary = new Dictionary<string, string>();
            Collection<Collection<Dictionary<string, string>>> valuesCollection = new Collection<Collection<Dictionary<string, string>>>();
            Collection<Dictionary<string, string>> groupDescriptionsCollection = new Collection<Dictionary<string, string>>();
            Collection<Dictionary<string, string>> descriptionsCollection = new Collection<Dictionary<string, string>>();
            foreach (XmlNode node in nodeList)
            {
                // Nodes with no children contribute nothing to any of the three collections.
                if (node.ChildNodes.Count > 0)
                {
                    foreach (XmlNode subNode in node.ChildNodes)
                    {
                        #region Main Dictionary
                        // A text-only element has one child node (its text) and an empty element
                        // has none, so both are stored here by element name. An element wrapping a
                        // single child element also counts one child and is stored as that child's
                        // InnerText; a callForwardAll holding only one nested element therefore
                        // lands in mainDictionary and not in the call-forward collection.
                        if (subNode.ChildNodes.Count <= 1)
                        {
                            mainDictionary.Add(subNode.Name, subNode.InnerText);
                        }
                        #endregion
                        #region Nested Dictionaries
                        else
                        {
                            XmlNodeList groupNodes = subNode.ChildNodes;
                            if (subNode.Name.StartsWith(callForward))
                            {
                                isCallForwardFirst = true;
                                Dictionary<string, string> Dictionary = new Dictionary<string, string>();
                                foreach (XmlNode subNode2 in groupNodes)
                                {
                                    // Repeated child names inside one call-forward element keep
                                    // only the first value.
                                    if (!Dictionary.ContainsKey(subNode2.Name))
                                    {
                                        Dictionary.Add(subNode2.Name, subNode2.InnerText);
                                    }
                                }
                                descriptionsCollection.Add(Dictionary);
                            }
                            else if (subNode.Name.StartsWith(associatedDevices))
                            {
                                Dictionary<string, string> Dictionary = new Dictionary<string, string>();
                                isGroupFirst = true;
                                // The counter restarts at 0 for each associated-devices element,
                                // so two children both named item become item_0 and item_1 and
                                // repeated names never collide.
                                int iD = 0;
                                foreach (XmlNode subNode2 in groupNodes)
                                {
                                    Dictionary.Add(subNode2.Name + "_" + iD++, subNode2.InnerText);
                                }
                                groupDescriptionsCollection.Add(Dictionary);
                            }
                            if (!subNode.Name.StartsWith(associatedDevices) && isGroupFirst)
                            {
                                isGroupFirst = false;
                            }
                            if (!subNode.Name.StartsWith(callForward) && isCallForwardFirst)
                            {
                                isCallForwardFirst = false;
                            }
                        }
                        #endregion
                    }
                }
            }
            // The main dictionary is wrapped in its own collection so that all three entries share
            // the same shape, and the fixed order lets consumers pick a group by index.
            Collection<Dictionary<string, string>> mainDictionaryCollection = new Collection<Dictionary<string, string>>();
            mainDictionaryCollection.Add(mainDictionary);
            valuesCollection.Add(mainDictionaryCollection);
            valuesCollection.Add(descriptionsCollection);
            valuesCollection.Add(groupDescriptionsCollection);
            return valuesCollection;
        }

        #endregion
        #region Override Methods

        /// <summary>
        /// Does nothing unless Enabled equals the string form of YesNo.Yes. Request, parsing and
        /// output steps share one try block, so a failing call, malformed XML or missing field
        /// skips every later step, including setting the outputs.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    CallManagerSession callmanagerSession = (CallManagerSession)Connection.Get(context);
                    // Only the getLine root is qualified with the session namespace; the child
                    // elements added below are created without a namespace.
                    XElement messageBody = new XElement(CallManagerSession.ns + "getLine");

                    if (LinePattern.Get(context) != null)
                    {
                        messageBody.Add(new XElement("pattern", LinePattern.Get(context)));
                    }

                    if (RoutePartitionName.Get(context) != null)
                    {
                        messageBody.Add(new XElement("routePartitionName", RoutePartitionName.Get(context)));
                    }

                    // The session performs the call and returns the HTTP status paired with the
                    // response body as text.
                    KeyValuePair<HttpStatusCode, string> response = callmanagerSession.Invoke(CallManagerSession.InvokeMethod.POST, messageBody);

                    // Created before the status check so that OutputLine still receives an empty
                    // collection when the call does not return OK.
                    Collection<KeyValuePair<string, string>> values = new Collection<KeyValuePair<string, string>>();
                    Collection<Collection<Dictionary<string, string>>> mainValuesCollection = new Collection<Collection<Dictionary<string, string>>>();

                    if (response.Key == HttpStatusCode.OK)
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(response.Value);
                        // Matches line elements by tag name anywhere in the response, nested ones
                        // included.
                        XmlNodeList nodeList = doc.GetElementsByTagName("line");
                        if (nodeList != null)
                        {
                            // Only the first match feeds the flat list. Each field is looked up as
                            // a direct child by name; a missing child makes SelectSingleNode
                            // return null, and reading its InnerText throws into the catch block.
                            XmlNode node = nodeList[0];
                            values.Add(new KeyValuePair<string, string>("uuid", node.Attributes["uuid"].InnerText));
                            values.Add(new KeyValuePair<string, string>("description", node.SelectSingleNode("description").InnerText));
                            values.Add(new KeyValuePair<string, string>("active", node.SelectSingleNode("active").InnerText));
                            values.Add(new KeyValuePair<string, string>("routePartitionName", node.SelectSingleNode("routePartitionName").InnerText));
                            values.Add(new KeyValuePair<string, string>("callForwardAll", node.SelectSingleNode("callForwardAll").InnerText));
                            values.Add(new KeyValuePair<string, string>("callForwardBusy", node.SelectSingleNode("callForwardBusy").InnerText));
                            values.Add(new KeyValuePair<string, string>("callForwardNoAnswer", node.SelectSingleNode("callForwardNoAnswer").InnerText));
                            values.Add(new KeyValuePair<string, string>("callForwardNoCoverage", node.SelectSingleNode("callForwardNoCoverage").InnerText));
                            values.Add(new KeyValuePair<string, string>("callForwardOnFailure", node.SelectSingleNode("callForwardOnFailure").InnerText));
                            values.Add(new KeyValuePair<string, string>("callForwardNotRegistered", node.SelectSingleNode("callForwardNotRegistered").InnerText));
                            values.Add(new KeyValuePair<string, string>("callPickupGroupName", node.SelectSingleNode("callPickupGroupName").InnerText));
                            values.Add(new KeyValuePair<string, string>("autoAnswer", node.SelectSingleNode("autoAnswer").InnerText));
                            values.Add(new KeyValuePair<string, string>("alertingName", node.SelectSingleNode("alertingName").InnerText));
                            values.Add(new KeyValuePair<string, string>("presenceGroupName", node.SelectSingleNode("presenceGroupName").InnerText));
                            values.Add(new KeyValuePair<string, string>("rejectAnonymousCall", node.SelectSingleNode("rejectAnonymousCall").InnerText));

                            // Unlike the flat list, GetFullOutput reads every matched line
                            // element.
                            mainValuesCollection = GetFullOutput(nodeList);
                            OutputLineContent.Set(context, mainValuesCollection);
                        }

                        // Logs each key and value as one entry and writes a separator after every
                        // dictionary.
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("", "Collections Output", context);
                            foreach (Collection<Dictionary<string, string>> collection in mainValuesCollection)
                            {
                                foreach (Dictionary<string, string> dictionary in collection)
                                {
                                    foreach (KeyValuePair<string, string> keyValuePair in dictionary)
                                    {
                                        base.TrackData("", keyValuePair.Key + " " + keyValuePair.Value, context);
                                    }
                                    base.TrackData("", "----------------------", context);
                                }
                            }
                        }
                    }
                    else if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Reached only for a non-OK status with tracking on; with tracking off the
                        // failure leaves no log and OutputLine is simply empty.
                        base.TrackData("", "Get line failed", context);
                        base.TrackData("Status Code", response.Key.ToString(), context);
                        base.TrackData("Response", response.Value, context);
                    }

                    // Runs after both OK and non-OK responses.
                    OutputLine.Set(context, values);
                }
                catch (Exception ex)
                {
                    // When an inner exception exists, its full ToString text, stack trace
                    // included, is appended to the message.
                    string errMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", errMessage, context);
                    // When StopOnError is not Yes the exception is swallowed after logging, and
                    // the workflow continues with the outputs unset.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMessage);
                    }
                }
            }
        }

        #endregion Override Methods
    }
}

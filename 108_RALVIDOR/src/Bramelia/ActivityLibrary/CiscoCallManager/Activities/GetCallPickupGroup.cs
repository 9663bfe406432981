/*
 * Fetches one call pickup group by name from the Cisco Call Manager session passed in through
 * Connection and returns it in two shapes. Execute builds a getCallPickupGroup request, posts it
 * through the session and, on HTTP 200, parses the reply with XmlDocument. The first
 * callPickupGroup element fills a flat key/value list, and GetFullOutput turns every
 * callPickupGroup element into nested collections of dictionaries. Both outputs are set only
 * inside the try block. Any exception becomes a tracked message and is rethrown only when
 * StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using System.Xml;
using System.Net;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    /// <summary>
    /// The attributes place the activity in the Cisco Call Manager folder of the activity tree and
    /// bind it to its designer. Enabled, TrackOutputs, StopOnError and TrackData, used by Execute,
    /// are inherited from RALVIDORActivityBase.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Call Pickup Group")]
    [CustomDescription("Gets the specified Pickup Group")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetCallPickupGroupDesigner))]
    public sealed class GetCallPickupGroup : RALVIDORActivityBase
    {
        public GetCallPickupGroup()
            : base()
        {
        }

        /// <summary>
        /// Sent unchanged as the name element of the request. A blank value is still added and
        /// posted.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Call Pickup Group Name")]
        [Description("Enter the name for the call pickup group to be retrieved")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CallPickupGroupName { get; set; }

        /// <summary>
        /// Typed as object but cast to CallManagerSession in Execute. Any other object type makes
        /// the cast throw, and the catch block reports it.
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

        /// <summary>
        /// Holds the uuid attribute followed by seven child element texts in a fixed order. It ends
        /// up as an empty collection when the status is not OK or the reply has no callPickupGroup
        /// element.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Call Pickup Group")]
        [Description("Outputs a collection of KeyValuePairs containing the Hunt List properties. To use the elements of the collection, use the 'Get KeyValuePair' activity with the keys: 'uuid','name','description',  'pattern','routePartitionName','pickupNotification','pickupNotificationTimer' and 'callInfoForPickupNotification'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<KeyValuePair<string, string>>> OutputCallPickupGroup { get; set; }

        /// <summary>
        /// Each callPickupGroup element contributes three entries, built by GetFullOutput: the
        /// group's own dictionary, the member dictionaries and the call-info dictionaries.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Call Pickup Group Members")]
        [Description("Outputs a collection of collection of dictionary with the keys and values as string, containing all the information about pick up group and members. The main collection contains a dictionary which has as keys: 'uuid','name','description',  'pattern','routePartitionName','pickupNotification','pickupNotificationTimer' and 'callInfoForPickupNotification', the members collections contains a dictionary which has as keys:'uuid','priority','pickupGroupName'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<Dictionary<string, string>>>> OutputCallPickupGroupMembers { get; set; }

        /// <summary>
        /// For each group element, the uuid attribute and plain child elements go into one
        /// dictionary, and each child of a members element becomes its own member dictionary. A
        /// callInfoForPickupNotification element becomes one dictionary of its children. For
        /// example, one group with two members and one call-info block yields three collections
        /// holding one, two and one dictionaries. A null list gives an empty result.
        /// </summary>
        private Collection<Collection<Dictionary<string, string>>> GetFullOutput(XmlNodeList nodeList)
        {

            Collection<Collection<Dictionary<string, string>>> myFullCollection = new Collection<Collection<Dictionary<string, string>>>();
            // These two collections are created once, outside the node loop. Every group's entries
            // therefore refer to the same two collections, which gather members and call info from
            // all groups in the list.
            Collection<Dictionary<string, string>> myMembersCollection = new Collection<Dictionary<string, string>>();
            Collection<Dictionary<string, string>> myCallInfoCollection = new Collection<Dictionary<string, string>>();

            if (nodeList != null)
            {
                foreach (XmlNode node in nodeList)
                {
                    Collection<Dictionary<string, string>> cc = new Collection<Dictionary<string, string>>();
                    Dictionary<string, string> dictionary = new Dictionary<string, string>();

                    //add the uuid
                    if (!dictionary.ContainsKey("uuid"))
                    {
                        // Always added, because the dictionary is new. A group element without a
                        // uuid attribute throws a NullReferenceException here, which Execute's
                        // catch block reports.
                        dictionary.Add("uuid", node.Attributes["uuid"].InnerText);
                    }

                    foreach (XmlNode x in node.ChildNodes)
                    {
                        // Members and call info are kept out of the flat dictionary and expanded
                        // below. Any other child is stored under its element name with its full
                        // text, and when a name repeats only the first occurrence is kept.
                        if (x.Name != "members" && x.Name != "callInfoForPickupNotification")
                        {
                            if (!dictionary.ContainsKey(x.Name))
                            {
                                dictionary.Add(x.Name, x.InnerText);
                            }
                        }
                        else
                        {
                            if (x.Name == "members")
                            {
                                foreach (XmlNode member in x.ChildNodes)
                                {
                                    XmlNodeList memberNodes = member.ChildNodes;
                                    Dictionary<string, string> dictMember = new Dictionary<string, string>();

                                    //add the uuid
                                    if (!dictMember.ContainsKey("uuid"))
                                    {
                                        // Each member element must carry a uuid attribute; without
                                        // it this line throws.
                                        dictMember.Add("uuid", member.Attributes["uuid"].InnerText);
                                    }

                                    // Each child of a member, such as priority or pickupGroupName,
                                    // is keyed by its own element name. A repeated name keeps its
                                    // first value.
                                    foreach (XmlNode subx in memberNodes)
                                    {
                                        if (!dictMember.ContainsKey(subx.Name))
                                        {
                                            dictMember.Add(subx.Name, subx.InnerText);
                                        }
                                    }

                                    myMembersCollection.Add(dictMember);
                                }
                            }
                            else if (x.Name == "callInfoForPickupNotification")
                            {
                                // All children of the call-info element go into a single
                                // dictionary, so one call-info block gives one dictionary.
                                XmlNodeList callInfoNodes = x.ChildNodes;
                                Dictionary<string, string> dictCallInfo = new Dictionary<string, string>();
                                foreach (XmlNode subx in callInfoNodes)
                                {
                                    if (!dictCallInfo.ContainsKey(subx.Name))
                                    {
                                        dictCallInfo.Add(subx.Name, subx.InnerText);
                                    }
                                }

                                myCallInfoCollection.Add(dictCallInfo);
                            }
                        }
                    }

                    //normal output collection
                    cc.Add(dictionary);

                    // Three entries are appended per group in this fixed order. For a single-group
                    // reply, the group is at index 0, members at 1 and call info at 2.
                    myFullCollection.Add(cc);
                    myFullCollection.Add(myMembersCollection);
                    myFullCollection.Add(myCallInfoCollection);
                }
            }

            return myFullCollection;
        }

        /// <summary>
        /// Runs only when Enabled equals the text of YesNo.Yes. Otherwise nothing is sent and
        /// neither output is set.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A null connection passes the cast but makes the Invoke call below throw.
                    // That error is reported through the catch block.
                    Classes.CiscoCallManager.CallManagerSession session = (Classes.CiscoCallManager.CallManagerSession)Connection.Get(context);

                    XElement soapBody = new XElement(Classes.CiscoCallManager.CallManagerSession.ns + "getCallPickupGroup");
                    // Only the operation element is placed in the session namespace. The name
                    // child is created with no namespace.
                    soapBody.Add(new XElement("name", CallPickupGroupName.Get(context)));

                    // The session returns the HTTP status paired with the raw response body. Only
                    // an OK status is parsed.
                    KeyValuePair<HttpStatusCode, string> myResponse = session.Invoke(Classes.CiscoCallManager.CallManagerSession.InvokeMethod.POST, soapBody);
                    Collection<KeyValuePair<string, string>> myOutputCallPickupGroup = new Collection<KeyValuePair<string, string>>();

                    if (myResponse.Key == HttpStatusCode.OK)
                    {
                        XmlDocument soapXMLResult = new XmlDocument();
                        soapXMLResult.LoadXml(myResponse.Value);
                        // The XmlNodeList indexer yields null rather than throwing when no
                        // callPickupGroup element exists, and the null check below relies on that.
                        XmlNode results = soapXMLResult.GetElementsByTagName("callPickupGroup")[0];

                        if (results != null)
                        {
                            // SelectSingleNode returns null for a missing child. A reply lacking
                            // any of these elements therefore throws here, before either output is
                            // set. The callInfoForPickupNotification entry is the concatenated
                            // text of all its children.
                            myOutputCallPickupGroup.Add(new KeyValuePair<string, string>("uuid", results.Attributes["uuid"].InnerText));
                            myOutputCallPickupGroup.Add(new KeyValuePair<string, string>("name", results.SelectSingleNode("name").InnerText));
                            myOutputCallPickupGroup.Add(new KeyValuePair<string, string>("description", results.SelectSingleNode("description").InnerText));
                            myOutputCallPickupGroup.Add(new KeyValuePair<string, string>("pattern", results.SelectSingleNode("pattern").InnerText));
                            myOutputCallPickupGroup.Add(new KeyValuePair<string, string>("routePartitionName", results.SelectSingleNode("routePartitionName").InnerText));
                            myOutputCallPickupGroup.Add(new KeyValuePair<string, string>("pickupNotification", results.SelectSingleNode("pickupNotification").InnerText));
                            myOutputCallPickupGroup.Add(new KeyValuePair<string, string>("pickupNotificationTimer", results.SelectSingleNode("pickupNotificationTimer").InnerText));
                            myOutputCallPickupGroup.Add(new KeyValuePair<string, string>("callInfoForPickupNotification", results.SelectSingleNode("callInfoForPickupNotification").InnerText));

                            // All callPickupGroup elements are passed here, not just the first one
                            // read above.
                            var fullOutput = GetFullOutput(soapXMLResult.GetElementsByTagName("callPickupGroup"));

                            //Save full output
                            OutputCallPickupGroupMembers.Set(context, fullOutput);

                            // Each pair is tracked as "key value" text, with a separator line
                            // after every dictionary. Empty collections log nothing.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                foreach (var c in fullOutput)
                                {
                                    foreach (var dic in c)
                                    {
                                        foreach (var keyvalue in dic)
                                        {
                                            TrackData("", keyvalue.Key + " " + keyvalue.Value, context);
                                        }

                                        TrackData("", "---------------------------------", context);
                                    }
                                }
                            }
                        }
                    }
                    else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "Get call pickup group failed", context);
                        TrackData("Status Code", myResponse.Key.ToString(), context);
                        TrackData("Response", myResponse.Value, context);
                    }

                    // Reached on every path that does not throw. After a non-OK status or a reply
                    // with no group, this sets an empty collection.
                    OutputCallPickupGroup.Set(context, myOutputCallPickupGroup);
                }
                catch (Exception ex)
                {
                    // The message quotes the exception text. When an inner exception exists, its
                    // full ToString, including the stack trace, is appended.
                    string message = @"An error has occurred. The error is ""{0}""";
                    message = string.Format(message, ex.Message.ToString());

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", message, context);

                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // continues with whichever outputs were set before the failure.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the composed text; the original exception
                        // object is not attached to it.
                        throw new Exception(message);
                    }
                }
            }
        }
    }
}

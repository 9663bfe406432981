/*
 * Looks up a hunt pilot on the Cisco Call Manager session passed in through Connection by any mix
 * of name, pattern and route partition. Execute adds only the non-blank inputs to a getHuntPilot
 * request and posts it. On HTTP 200 it reads the first huntPilot element's uuid attribute and
 * seventeen child values into a flat key/value list. GetFullOutput then turns every huntPilot
 * element into nested dictionaries, splitting child elements that have several children of their
 * own into separate dictionaries. Any exception is tracked and rethrown only when StopOnError is
 * Yes.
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
using System.Net;
using System.Xml;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    /// <summary>
    /// The attributes place the activity in the Cisco Call Manager folder of the activity tree and
    /// bind it to its designer. Enabled, TrackOutputs, StopOnError and TrackData come from
    /// RALVIDORActivityBase.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Hunt Pilot")]
    [CustomDescription("Gets the specified hunt pilot's information")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetHuntPilotDesigner))]
    public sealed class GetHuntPilot : RALVIDORActivityBase
    {
        public GetHuntPilot()
            : base()
        {
        }

        /// <summary>
        /// Optional, like Pattern and RoutePartitionName: each is added to the request only when it
        /// is not blank. Nothing requires any of the three to be set, so all blank posts an empty
        /// getHuntPilot element.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Hunt Pilot Name")]
        [Description("Enter the name for the hunt pilot to be retrieved")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> HuntPilotName { get; set; }

        /// <summary>
        /// Sent exactly as entered, so any backslash typed in the value, as in the description's
        /// example, goes into the request unchanged.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Pattern")]
        [Description("Enter the pattern for the hunt pilot to be retrieved e.g.'\\+5673947264'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Pattern { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("RoutePartitionName")]
        [Description("Enter the route partition name for the hunt pilot to be retrieved e.g.'test-devices'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RoutePartitionName { get; set; }

        /// <summary>
        /// Cast to CallManagerSession in Execute. Another object type makes the cast throw, and a
        /// null value makes the Invoke call throw. Both cases are handled by the catch block.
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
        /// Holds the uuid attribute followed by seventeen child element texts in a fixed order. It
        /// is empty when the status is not OK or no huntPilot element is returned.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Hunt Pilot")]
        [Description("Outputs a collection of KeyValuePairs containing the Hunt List properties. To use the elements of the collection, use the 'Get KeyValuePair' activity with the keys: 'uuid','pattern','description','routePartitionName','blockEnable','calledPartyTransformationMask','callingPartyTransformationMask','useCallingPartyPhoneMask','callingPartyPrefixDigits','dialPlanName','patternUrgency','routeFilterName','provideOutsideDialtone','huntListName','alertingName','callPickupGroupName','releaseClause' and 'displayConnectedNumber'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<KeyValuePair<string, string>>> OutputHuntPilot { get; set; }

        /// <summary>
        /// Index 0 holds the pilot's flat dictionary. It is followed by one single-dictionary
        /// collection for each child element that has more than one child of its own.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Hunt Pilot Collection")]
        [Description("Outputs a collection of collection of dictionaries containing the Hunt properties. To use the elements of the collection, use the 'GetDictionaryValue' activity with the keys: 'uuid','pattern','description','routePartitionName','blockEnable','calledPartyTransformationMask','callingPartyTransformationMask','useCallingPartyPhoneMask','callingPartyPrefixDigits','dialPlanName','patternUrgency','routeFilterName','provideOutsideDialtone','huntListName','alertingName','callPickupGroupName','releaseClause' and 'displayConnectedNumber' and for the members collections use the keys:'parkMonForwardNoRetrieve usePersonalPreferences','parkMonForwardNoRetrieve destination', 'forwardHuntBusy callingSearchSpaceName'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<Dictionary<string, string>>>> OutputHuntPilotCollection { get; set; }

        /// <summary>
        /// For each huntPilot element, its uuid attribute and simple children fill one dictionary,
        /// and every multi-child element becomes a separate dictionary wrapped in its own
        /// collection. For example, a pilot whose parkMonForwardNoRetrieve and forwardHuntBusy
        /// elements each have two children yields three collections: the main dictionary, then one
        /// per nested element. A null list gives an empty result.
        /// </summary>
        private Collection<Collection<Dictionary<string, string>>> GetFullOutput(XmlNodeList nodeList)
        {

            Collection<Collection<Dictionary<string, string>>> myFullCollection = new Collection<Collection<Dictionary<string, string>>>();
            // Created once, outside the node loop, so nested collections accumulate across nodes.
            // With pilot A having two nested elements and pilot B one, the result is A's main, A1,
            // A2, then B's main, A1, A2, B1: seven collections.
            List<Collection<Dictionary<string, string>>> moreDic = new List<Collection<Dictionary<string, string>>>();

            if (nodeList != null)
            {
                foreach (XmlNode node in nodeList)
                {
                    Collection<Dictionary<string, string>> cc = new Collection<Dictionary<string, string>>();
                    Dictionary<string, string> dictionary = new Dictionary<string, string>();

                    //add the uuid
                    if (!dictionary.ContainsKey("uuid"))
                    {
                        // Always added, because the dictionary is new. A huntPilot element without
                        // a uuid attribute throws here.
                        dictionary.Add("uuid", node.Attributes["uuid"].InnerText);
                    }

                    foreach (XmlNode x in node.ChildNodes)
                    {
                        // A child with zero or one child node, normally its text, is stored under
                        // its own name with its full text. An element wrapping a single child
                        // element also lands here, keyed by the outer name. When a name repeats,
                        // the first value wins.
                        if (x.ChildNodes.Count <= 1) //This is not a child collection
                        {
                            if (!dictionary.ContainsKey(x.Name))
                            {
                                dictionary.Add(x.Name, x.InnerText);
                            }
                        }
                        else if (x.ChildNodes.Count > 1) //This is a collection of elements for the dictionaries
                        {
                            XmlNodeList xNodes = x.ChildNodes;
                            Dictionary<string, string> dictionaryCc = new Dictionary<string, string>();
                            Collection<Dictionary<string, string>> cd = new Collection<Dictionary<string, string>>();

                            foreach (XmlNode sub in xNodes)
                            {
                                // Keys join parent and child names with a space. For example, a
                                // forwardHuntBusy element with callingSearchSpaceName and
                                // destination children gives "forwardHuntBusy
                                // callingSearchSpaceName" and "forwardHuntBusy destination". A
                                // repeated child name keeps its first value.
                                if (!dictionaryCc.ContainsKey(x.Name + " " + sub.Name))
                                {
                                    dictionaryCc.Add((x.Name + " " + sub.Name), sub.InnerText);
                                }
                            }

                            //add a dictionary into the collection
                            cd.Add(dictionaryCc);

                            //foreach dictionary in the collection, add the collection
                            moreDic.Add(cd);
                        }

                    } // end for

                    cc.Add(dictionary);

                    //add the node's dictionaries to the output, only here we have been able to get values from all nodes
                    myFullCollection.Add(cc);

                    // Appends every nested collection gathered so far, including those from
                    // earlier nodes, not just this node's.
                    foreach (var item in moreDic)
                    {
                        myFullCollection.Add(item);
                    }
                }
            }

            return myFullCollection;
        }

        /// <summary>
        /// Runs only when Enabled equals the text of YesNo.Yes. Otherwise no request is made and no
        /// output is set.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Classes.CiscoCallManager.CallManagerSession session = (Classes.CiscoCallManager.CallManagerSession)Connection.Get(context);

                    XElement soapBody = new XElement(Classes.CiscoCallManager.CallManagerSession.ns + "getHuntPilot");

                    // Blank or whitespace-only inputs are left out of the request, so only
                    // supplied criteria are sent. The child elements carry no namespace; only
                    // getHuntPilot is qualified.
                    if (!string.IsNullOrWhiteSpace(HuntPilotName.Get(context)))
                    {
                        soapBody.Add(new XElement("name", HuntPilotName.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(Pattern.Get(context)))
                    {
                        soapBody.Add(new XElement("pattern", Pattern.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(RoutePartitionName.Get(context)))
                    {
                        soapBody.Add(new XElement("routePartitionName", RoutePartitionName.Get(context)));
                    }

                    // The session returns the HTTP status with the raw body. Only OK is parsed;
                    // any other status is logged when tracking is on.
                    KeyValuePair<HttpStatusCode, string> myResponse = session.Invoke(Classes.CiscoCallManager.CallManagerSession.InvokeMethod.POST, soapBody);
                    Collection<KeyValuePair<string, string>> myOutputHuntPilot = new Collection<KeyValuePair<string, string>>();

                    if (myResponse.Key == HttpStatusCode.OK)
                    {
                        XmlDocument soapXMLResult = new XmlDocument();
                        soapXMLResult.LoadXml(myResponse.Value);
                        // The indexer yields null when no huntPilot element exists, which the
                        // check below relies on instead of an exception.
                        XmlNode results = soapXMLResult.GetElementsByTagName("huntPilot")[0];

                        if (results != null)
                        {
                            // A missing child makes SelectSingleNode return null and this block
                            // throw before either output is set. Elements with nested children
                            // contribute their concatenated text.
                            myOutputHuntPilot.Add(new KeyValuePair<string, string>("uuid", results.Attributes["uuid"].InnerText));
                            myOutputHuntPilot.Add(new KeyValuePair<string, string>("pattern", results.SelectSingleNode("pattern").InnerText));
                            myOutputHuntPilot.Add(new KeyValuePair<string, string>("description", results.SelectSingleNode("description").InnerText));
                            myOutputHuntPilot.Add(new KeyValuePair<string, string>("routePartitionName", results.SelectSingleNode("routePartitionName").InnerText));
                            myOutputHuntPilot.Add(new KeyValuePair<string, string>("blockEnable", results.SelectSingleNode("blockEnable").InnerText));
                            myOutputHuntPilot.Add(new KeyValuePair<string, string>("calledPartyTransformationMask", results.SelectSingleNode("calledPartyTransformationMask").InnerText));
                            myOutputHuntPilot.Add(new KeyValuePair<string, string>("callingPartyTransformationMask", results.SelectSingleNode("callingPartyTransformationMask").InnerText));
                            myOutputHuntPilot.Add(new KeyValuePair<string, string>("useCallingPartyPhoneMask", results.SelectSingleNode("useCallingPartyPhoneMask").InnerText));
                            myOutputHuntPilot.Add(new KeyValuePair<string, string>("callingPartyPrefixDigits", results.SelectSingleNode("callingPartyPrefixDigits").InnerText));
                            myOutputHuntPilot.Add(new KeyValuePair<string, string>("dialPlanName", results.SelectSingleNode("dialPlanName").InnerText));
                            myOutputHuntPilot.Add(new KeyValuePair<string, string>("patternUrgency", results.SelectSingleNode("patternUrgency").InnerText));
                            myOutputHuntPilot.Add(new KeyValuePair<string, string>("routeFilterName", results.SelectSingleNode("routeFilterName").InnerText));
                            myOutputHuntPilot.Add(new KeyValuePair<string, string>("provideOutsideDialtone", results.SelectSingleNode("provideOutsideDialtone").InnerText));
                            myOutputHuntPilot.Add(new KeyValuePair<string, string>("huntListName", results.SelectSingleNode("huntListName").InnerText));
                            myOutputHuntPilot.Add(new KeyValuePair<string, string>("alertingName", results.SelectSingleNode("alertingName").InnerText));
                            myOutputHuntPilot.Add(new KeyValuePair<string, string>("callPickupGroupName", results.SelectSingleNode("callPickupGroupName").InnerText));
                            myOutputHuntPilot.Add(new KeyValuePair<string, string>("releaseClause", results.SelectSingleNode("releaseClause").InnerText));
                            myOutputHuntPilot.Add(new KeyValuePair<string, string>("displayConnectedNumber", results.SelectSingleNode("displayConnectedNumber").InnerText));

                            // Every huntPilot element in the reply is passed here, though the flat
                            // list above uses only the first.
                            var fullOutput = GetFullOutput(soapXMLResult.GetElementsByTagName("huntPilot"));

                            //Save full output
                            OutputHuntPilotCollection.Set(context, fullOutput);

                            // Each pair is tracked as "key value" text, with a separator line
                            // after each dictionary.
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
                        TrackData("", "Get hunt pilot failed", context);
                        TrackData("Status Code", myResponse.Key.ToString(), context);
                        TrackData("Response", myResponse.Value, context);
                    }

                    // Set on every path that does not throw, so a non-OK status or a reply without
                    // a pilot produces an empty collection.
                    OutputHuntPilot.Set(context, myOutputHuntPilot);
                }
                catch (Exception ex)
                {
                    // Composes the exception text and, when an inner exception exists, appends its
                    // full ToString including the stack trace.
                    string message = @"An error has occurred. The error is ""{0}""";
                    message = string.Format(message, ex.Message.ToString());

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", message, context);

                    // When StopOnError is not Yes, the failure is only tracked and the workflow
                    // continues. Outputs set before the exception remain as they were.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The thrown exception carries only the composed message; the original
                        // exception object is not attached to it.
                        throw new Exception(message);
                    }
                }
            }
        }
    }
}

/*
 * Retrieves one phone's configuration through a Cisco Call Manager session with a getPhone request
 * and exposes it in two shapes. Execute posts the request and loads the response as XML. When a
 * phone element is found, it copies eighteen fixed fields into OutputPhone as key/value pairs,
 * then hands all phone elements to GetFullOutput. GetFullOutput sorts each phone's children into
 * three groups (flat properties, lines and services), which become OutputPhoneCollection and, when
 * TrackOutputs is Yes, are written to the tracking log. Errors from the request, parsing or
 * missing fields are caught and tracked, and are rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net;
using System.Xml;
using System.Xml.Linq;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    /// <summary>
    /// Designer attributes list the activity in the Cisco Call Manager toolbox with its own
    /// designer; the class holds only argument properties plus the parsing helper and Execute.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Phone")]
    [CustomDescription("Gets the specified phone's information")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetPhoneDesigner))]
    public sealed class GetPhone : RALVIDORActivityBase
    {
        /// <summary>
        /// No defaults are set; all inputs come from the designer.
        /// </summary>
        public GetPhone()
            : base()
        {
        }

        /// <summary>
        /// Sent as the name child of getPhone; it is not checked for blank before sending.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Phone Name")]
        [Description("Enter the name for the phone to be retrieved")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PhoneName { get; set; }

        /// <summary>
        /// Must hold the CallManagerSession produced by a connect activity; the cast in Execute
        /// fails for any other type and the failure is tracked as an error.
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
        /// Set on every run that reaches the end of the try block, to an empty collection when the
        /// call fails or no phone element is returned.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Phone")]
        [Description(
            "Outputs a collection of KeyValuePairs containing the Phone List properties. To use the elements of the collection, use the 'Get KeyValuePair' activity with the keys: 'uuid','name','description','product','class','protocol','protocolSide','devicePoolName','locationName','sendGeoLocation','geoLocationName','phoneTemplateName','remoteDevice','dndStatus','isActive','isDualMode','isProtected' and 'mtpRequired'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<KeyValuePair<string, string>>> OutputPhone { get; set; }

        /// <summary>
        /// Set only after a phone element is found in a 200 OK response; its three inner
        /// collections are, in order, the phone's flat properties, its lines and its services.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Phone Collection")]
        [Description(
            "Outputs a collection of collection of dictionaries containing the Phone List properties. To use the elements of the collection, firstly use the 'Get Element from Collection' activity to retrieve one collection, then use the 'GetDictionaryValue' activity with the keys: 'uuid','name','description','product','class','protocol','protocolSide','devicePoolName','locationName','sendGeoLocation','geoLocationName','phoneTemplateName','remoteDevice','dndStatus','isActive','isDualMode','isProtected' and 'mtpRequired'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<Dictionary<string, string>>>> OutputPhoneCollection { get; set; }

        private Collection<Collection<Dictionary<string, string>>> GetFullOutput(XmlNodeList nodeList)
        {
            //nodeList is just the list of phone nodes
            //To output in list form, this first collection is just to be nested
            Collection<Collection<Dictionary<string, string>>> outputCollection =
                new Collection<Collection<Dictionary<string, string>>>();
            //Properties per phone (Does not do the sub nodes like lines and services)
            Dictionary<string, string> outputDictionary = new Dictionary<string, string>();
            //Lines per phone
            Collection<Dictionary<string, string>> lines = new Collection<Dictionary<string, string>>();
            //Services per phone
            Collection<Dictionary<string, string>> services = new Collection<Dictionary<string, string>>();
            foreach (XmlNode node in nodeList)
            {
                // Phones with no children add nothing, but the three groups are still returned, so
                // the result always has exactly three entries.
                if (node.ChildNodes.Count > 0)
                {
                    foreach (XmlNode subNode in node.ChildNodes)
                    {
                        // A text-only element has one child node (its text) and an empty one has
                        // none, so both count as simple values, an empty element being stored with
                        // an empty string; the four named containers stay out of the flat
                        // dictionary even with a single child.
                        if (subNode.ChildNodes.Count <= 1 && subNode.Name != "lines" && subNode.Name != "dirn" &&
                            subNode.Name != "callInfoDisplay" && subNode.Name != "services")
                        {
                            outputDictionary.Add(subNode.Name, subNode.InnerText);
                        }
                        else
                        {
                            // Any other child with two or more child nodes matches neither lines
                            // nor services, so it is not recorded anywhere; the same applies to
                            // dirn or callInfoDisplay directly under the phone.
                            if (subNode.Name == "lines")
                            {
                                // Each child of lines becomes one dictionary, in document order,
                                // so lines[i] corresponds to the i-th line entry.
                                foreach (XmlNode lineNode in subNode.ChildNodes)
                                {
                                    XmlNodeList lineNodeXL = lineNode.ChildNodes;
                                    Dictionary<string, string> lineDictionary = new Dictionary<string, string>();
                                    foreach (XmlNode node2 in lineNodeXL)
                                    {
                                        // Nested dirn fields are flattened with a space-joined
                                        // key; for example a dirn child named pattern with text
                                        // 1001 is stored as "dirn pattern" = "1001".
                                        if (node2.Name == "dirn")
                                        {
                                            foreach (XmlNode subNode2 in node2.ChildNodes)
                                            {
                                                lineDictionary.Add(node2.Name + " " + subNode2.Name, subNode2.InnerText);
                                            }
                                            continue;
                                        }
                                        // Same flattening as dirn, giving keys that start with
                                        // "callInfoDisplay " followed by the child's name.
                                        if (node2.Name == "callInfoDisplay")
                                        {
                                            foreach (XmlNode subNode2 in node2.ChildNodes)
                                            {
                                                lineDictionary.Add(node2.Name + " " + subNode2.Name, subNode2.InnerText);
                                            }
                                            continue;
                                        }
                                        // Any other line child, including one with deeper nesting,
                                        // is stored by name with its concatenated InnerText.
                                        lineDictionary.Add(node2.Name, node2.InnerText);
                                    }
                                    lines.Add(lineDictionary);
                                }
                                // Skips the services test, since a node named lines cannot also be
                                // services.
                                continue;
                            }
                            if (subNode.Name == "services")
                            {
                                // Each service entry becomes one dictionary of its direct
                                // children's names and InnerText; deeper nesting is flattened into
                                // that text.
                                foreach (XmlNode serviceNode in subNode.ChildNodes)
                                {
                                    XmlNodeList serviceNodeXL = serviceNode.ChildNodes;
                                    Dictionary<string, string> serviceDictionary = new Dictionary<string, string>();
                                    foreach (XmlNode service in serviceNodeXL)
                                    {
                                        serviceDictionary.Add(service.Name, service.InnerText);
                                    }
                                    services.Add(serviceDictionary);
                                }
                            }
                        }
                    }
                }
            }
            //Done parsing
            //Nests the dictionary because that's how the collection wants it
            Collection<Dictionary<string, string>> nestedOutputDictionary = new Collection<Dictionary<string, string>>();
            // Wrapping the single property dictionary in its own collection gives all three
            // entries the same Collection<Dictionary> type, putting properties at index 0, lines
            // at 1 and services at 2.
            nestedOutputDictionary.Add(outputDictionary);
            outputCollection.Add(nestedOutputDictionary);
            outputCollection.Add(lines);
            outputCollection.Add(services);

            return outputCollection;
        }

        /// <summary>
        /// Does nothing, and sets no outputs, unless Enabled is Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    CallManagerSession callManagerSession = (CallManagerSession) Connection.Get(context);

                    XElement iControlElement = new XElement(CallManagerSession.ns + "getPhone");
                    // The operation element is in the session's namespace while name has none;
                    // only the phone name is sent.
                    iControlElement.Add(new XElement("name", PhoneName.Get(context)));

                    // The response body comes back as a string, parsed below only when the status
                    // is 200 OK.
                    KeyValuePair<HttpStatusCode, string> invokeResult =
                        callManagerSession.Invoke(CallManagerSession.InvokeMethod.POST, iControlElement);

                    // Created before the status check so OutputPhone can be assigned once after
                    // the branches, receiving an empty collection on failure.
                    Collection<KeyValuePair<string, string>> outputList = new Collection<KeyValuePair<string, string>>();

                    if (invokeResult.Key == HttpStatusCode.OK)
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        // Clearing the resolver stops LoadXml from fetching external DTDs or
                        // entities referenced by the response.
                        xmlDoc.XmlResolver = null;
                        xmlDoc.LoadXml(invokeResult.Value); 

                        // The XmlNodeList indexer returns null when no phone element exists, which
                        // the next check uses to skip all parsing.
                        XmlNode phone = xmlDoc.GetElementsByTagName("phone")[0];
                        if (phone != null)
                        {
                            // Every fixed field must be present: a missing uuid attribute or child
                            // element makes InnerText throw a NullReferenceException, which ends
                            // in the catch below before either output is set.
                            outputList.Add(new KeyValuePair<string, string>("uuid", phone.Attributes["uuid"].InnerText));
                            // The relative XPath selects the first direct child element with that
                            // name in no namespace.
                            outputList.Add(new KeyValuePair<string, string>("name", phone.SelectSingleNode("name").InnerText));
                            outputList.Add(new KeyValuePair<string, string>(
                                "description",
                                phone.SelectSingleNode("description").InnerText));
                            outputList.Add(new KeyValuePair<string, string>(
                                "product",
                                phone.SelectSingleNode("product").InnerText));
                            outputList.Add(new KeyValuePair<string, string>(
                                "class",
                                phone.SelectSingleNode("class").InnerText));
                            outputList.Add(new KeyValuePair<string, string>(
                                "protocol",
                                phone.SelectSingleNode("protocol").InnerText));
                            outputList.Add(new KeyValuePair<string, string>(
                                "protocolSide",
                                phone.SelectSingleNode("protocolSide").InnerText));
                            outputList.Add(new KeyValuePair<string, string>(
                                "devicePoolName",
                                phone.SelectSingleNode("devicePoolName").InnerText));
                            outputList.Add(new KeyValuePair<string, string>(
                                "locationName",
                                phone.SelectSingleNode("locationName").InnerText));
                            outputList.Add(new KeyValuePair<string, string>(
                                "sendGeoLocation",
                                phone.SelectSingleNode("sendGeoLocation").InnerText));
                            outputList.Add(new KeyValuePair<string, string>(
                                "geoLocationName",
                                phone.SelectSingleNode("geoLocationName").InnerText));
                            outputList.Add(new KeyValuePair<string, string>(
                                "phoneTemplateName",
                                phone.SelectSingleNode("phoneTemplateName").InnerText));
                            outputList.Add(new KeyValuePair<string, string>(
                                "remoteDevice",
                                phone.SelectSingleNode("remoteDevice").InnerText));
                            outputList.Add(new KeyValuePair<string, string>(
                                "dndStatus",
                                phone.SelectSingleNode("dndStatus").InnerText));
                            outputList.Add(new KeyValuePair<string, string>(
                                "isActive",
                                phone.SelectSingleNode("isActive").InnerText));
                            outputList.Add(new KeyValuePair<string, string>(
                                "isDualMode",
                                phone.SelectSingleNode("isDualMode").InnerText));
                            outputList.Add(new KeyValuePair<string, string>(
                                "isProtected",
                                phone.SelectSingleNode("isProtected").InnerText));
                            outputList.Add(new KeyValuePair<string, string>(
                                "mtpRequired",
                                phone.SelectSingleNode("mtpRequired").InnerText));

                            // This re-queries all phone elements rather than passing only the
                            // first, so a response with several phones is merged by GetFullOutput.
                            Collection<Collection<Dictionary<string, string>>> fullOutput =
                                GetFullOutput(xmlDoc.GetElementsByTagName("phone"));
                            OutputPhoneCollection.Set(context, fullOutput);
                            //Writes output data in the debug log when track outputs = yes
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                // Tracks each dictionary entry as "key value" followed by a dashed
                                // separator per dictionary; an empty lines or services group logs
                                // nothing, not even a separator.
                                foreach (Collection<Dictionary<string, string>> resultCollection1 in fullOutput)
                                {
                                    foreach (Dictionary<string, string> resultCollection2 in resultCollection1)
                                    {
                                        foreach (KeyValuePair<string, string> resultCollection3 in resultCollection2)
                                        {
                                            TrackData(
                                                "",
                                                resultCollection3.Key + " " + resultCollection3.Value,
                                                context);
                                        }

                                        TrackData("", "---------------------------------", context);
                                    }
                                }
                            }
                        }
                    }
                    else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Without TrackOutputs, a non-OK status leaves nothing in the log, and
                        // only the empty OutputPhone shows the failure.
                        TrackData("", "Get phone failed", context);
                        TrackData("Status Code", invokeResult.Key.ToString(), context);
                        TrackData("Response", invokeResult.Value, context);
                    }

                    //Outputs the output dictionary, through the out argument
                    OutputPhone.Set(context, outputList);
                }
                catch (Exception ex)
                {
                    // Collects failures from the cast, the request, XML loading and the field
                    // reads; the inner exception's full ToString text is appended when present.
                    string errMessage = "An error has occurred. The error is \"" + ex.Message + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMessage += "\nAdditional error info: \"" + ex.InnerException + "\"";
                    }

                    TrackData("", errMessage, context);
                    // When StopOnError is not Yes, the activity completes normally after tracking,
                    // leaving unset any output not yet assigned when the error occurred.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errMessage);
                }
            }
        }
    }
}

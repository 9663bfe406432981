/*
 * Workflow activity that fetches one line group by name from a Cisco Call Manager session and
 * exposes it both as a flat key list and as nested dictionaries that also cover its members.
 * Execute posts a getLineGroup request carrying the name. On an OK status it parses every
 * lineGroup element of the response twice: once for eight fixed fields, and once walking all
 * children, including the members list and each member's directory number. Each group contributes
 * one collection of its own fields, followed by one single-dictionary collection per member.
 * Tracking, error logging and the StopOnError rethrow follow the same steps as in GetLine.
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
    /// Gets the specified line group
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Line Group")]
    [CustomDescription("Gets the specified line group")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetLineGroupDesigner))]
    public sealed class GetLineGroup : RALVIDORActivityBase
    {
        #region Constructors

        public GetLineGroup()
            : base()
        { }

        #endregion Constructors

        #region Properties

        #region Parameters

        /// <summary>
        /// Always sent as the name element; a null value yields an empty name element, because
        /// XElement ignores null content.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Line Group Name")]
        [Description("Enter the name for the line group to be retrieved")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LineGroupName { get; set; }

        /// <summary>
        /// Cast to CallManagerSession in Execute, so a value of any other type throws and is
        /// handled by the catch block.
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
        /// Receives eight pairs per lineGroup element, appended in document order, so several
        /// matching elements give repeated keys in one list; it is empty after a non-OK response.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Line Group")]
        [Description("Outputs a collection of KeyValuePairs containing the Hunt List properties. " +
                     "To use the elements of the collection, use the 'Get KeyValuePair' activity with " +
                     "the keys: 'uuid','name','distributionAlgorithm','rnaReversionTimeOut','huntAlgorithmNoAnswer','huntAlgorithmBusy','huntAlgorithmNotAvailable' and 'autoLogOffHunt'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<KeyValuePair<string, string>>> OutputLineGroup { get; set; }

        /// <summary>
        /// Set only after an OK response that holds at least one lineGroup element. For a group
        /// with two members, index 0 holds the group's fields and indexes 1 and 2 hold one member
        /// dictionary each.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Line Group Content")]
        [Description("Outputs a collection of collections of dictionaries containing the complete Hunt List properties. " +
                     "To use the elements of the collection, firstly use the 'Get Element from Collection' activity to retrieve one collection, then use the " +
                     "'GetDictionaryValue' activity with the keys: 'uuid','name','distributionAlgorithm','rnaReversionTimeOut','huntAlgorithmNoAnswer','huntAlgorithmBusy','huntAlgorithmNotAvailable', "
                     + "'autoLogOffHunt', for the members children you can use 'uuid', 'lineSelectionOrder', 'directoryNumber uuid', 'directoryNumber pattern', 'directoryNumber routePartition'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<Dictionary<string, string>>>> OutputLineGroupContent { get; set; }

        #endregion Outputs

        #endregion Properties

        #region Override Methods

        /// <summary>
        /// Does nothing unless Enabled is Yes; every step runs inside one try block, so the first
        /// failure skips the rest, including setting the outputs.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    CallManagerSession callmanagerSession = (CallManagerSession)Connection.Get(context);
                    // Only the getLineGroup root carries the session namespace; the name child is
                    // created without one.
                    XElement messageBody = new XElement(CallManagerSession.ns + "getLineGroup");

                    messageBody.Add(new XElement("name", LineGroupName.Get(context)));

                    KeyValuePair<HttpStatusCode, string> response = callmanagerSession.Invoke(CallManagerSession.InvokeMethod.POST, messageBody);

                    // Created before the status check so that OutputLineGroup gets an empty
                    // collection when the call fails.
                    Collection<KeyValuePair<string, string>> values = new Collection<KeyValuePair<string, string>>();

                    if (response.Key == HttpStatusCode.OK)
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(response.Value);
                        // GetElementsByTagName returns an empty list when nothing matches, so with
                        // no lineGroup element both loops do nothing and OutputLineGroupContent
                        // stays unset.
                        XmlNodeList nodeList = doc.GetElementsByTagName("lineGroup");

                        Collection<Collection<Dictionary<string, string>>> mainValuesCollection = new Collection<Collection<Dictionary<string, string>>>();

                        if (nodeList != null)
                        {
                            // First pass reads each field as a direct child by name; a missing
                            // child makes SelectSingleNode return null, and its InnerText throws
                            // into the catch block.
                            foreach (XmlNode node in nodeList)
                            {
                                values.Add(new KeyValuePair<string, string>("uuid", node.Attributes["uuid"].InnerText));
                                values.Add(new KeyValuePair<string, string>("name", node.SelectSingleNode("name").InnerText));
                                values.Add(new KeyValuePair<string, string>("distributionAlgorithm", node.SelectSingleNode("distributionAlgorithm").InnerText));
                                values.Add(new KeyValuePair<string, string>("rnaReversionTimeOut", node.SelectSingleNode("rnaReversionTimeOut").InnerText));
                                values.Add(new KeyValuePair<string, string>("huntAlgorithmNoAnswer", node.SelectSingleNode("huntAlgorithmNoAnswer").InnerText));
                                values.Add(new KeyValuePair<string, string>("huntAlgorithmBusy", node.SelectSingleNode("huntAlgorithmBusy").InnerText));
                                values.Add(new KeyValuePair<string, string>("huntAlgorithmNotAvailable", node.SelectSingleNode("huntAlgorithmNotAvailable").InnerText));
                                values.Add(new KeyValuePair<string, string>("autoLogOffHunt", node.SelectSingleNode("autoLogOffHunt").InnerText));
                            }
                            // Second pass builds the nested dictionaries, handling each group on
                            // its own.
                            foreach (XmlNode node in nodeList)
                            {
                                Collection<Dictionary<string, string>> lineGroupMembersOutput = new Collection<Dictionary<string, string>>();
                                Dictionary<string, string> lineGroupDictionary = new Dictionary<string, string>();
                                // Member collections are gathered here and appended after the
                                // group's own dictionary, so a group's entry always comes before
                                // its members.
                                List<Collection<Dictionary<string, string>>> lineGroupMembersNumbers = new List<Collection<Dictionary<string, string>>>();
                                if (!lineGroupDictionary.ContainsKey("uuid"))
                                {
                                    // The uuid attribute is added first, so a child element also
                                    // named uuid is skipped by the ContainsKey check below.
                                    lineGroupDictionary.Add("uuid", node.Attributes["uuid"].InnerText);
                                }
                                foreach (XmlNode node2 in node.ChildNodes)
                                {
                                    // Every child other than members becomes one entry keyed by
                                    // its name, with the first occurrence kept; a child that has
                                    // nested elements is stored as its combined InnerText.
                                    if (node2.Name != "members")
                                    {
                                        if (!lineGroupDictionary.ContainsKey(node2.Name))
                                        {
                                            lineGroupDictionary.Add(node2.Name, node2.InnerText);
                                        }
                                    }
                                    else
                                    {
                                        // Each child of members is treated as one member and gets
                                        // its own dictionary.
                                        foreach (XmlNode node3 in node2.ChildNodes)
                                        {
                                            Collection<Dictionary<string, string>> memberDescription = new Collection<Dictionary<string, string>>();
                                            Dictionary<string, string> memberDescriptionDictionary = new Dictionary<string, string>();
                                            if (!memberDescriptionDictionary.ContainsKey("uuid"))
                                            {
                                                // The null-conditional lookup stores null under uuid
                                                // when a member has no uuid attribute.
                                                memberDescriptionDictionary.Add("uuid", node3.Attributes["uuid"]?.InnerText);
                                            }
                                            foreach (XmlNode node4 in node3.ChildNodes)
                                            {
                                                // Member fields other than directoryNumber are
                                                // stored flat, keeping the first occurrence of each
                                                // name.
                                                if (node4.Name != "directoryNumber" && !memberDescriptionDictionary.ContainsKey(node4.Name))
                                                {
                                                    memberDescriptionDictionary.Add(node4.Name, node4.InnerText);
                                                }
                                                else if (node4.Name == "directoryNumber")
                                                {
                                                    // Directory number fields get a prefix so they
                                                    // cannot clash with member fields: a child named
                                                    // pattern becomes "directoryNumber pattern", and the
                                                    // attribute becomes "directoryNumber uuid".
                                                    XmlNodeList memberDescNode = node4.ChildNodes;

                                                    if (!memberDescriptionDictionary.ContainsKey("directoryNumber uuid"))
                                                    {
                                                        memberDescriptionDictionary.Add("directoryNumber uuid", node4.Attributes["uuid"]?.InnerText);
                                                    }
                                                    foreach (XmlNode node5 in memberDescNode)
                                                    {
                                                        if (!memberDescriptionDictionary.ContainsKey("directoryNumber " + node5.Name))
                                                        {
                                                            memberDescriptionDictionary.Add("directoryNumber " + node5.Name, node5.InnerText);
                                                        }
                                                    }
                                                }
                                            }
                                            // Each member is wrapped in its own single-element
                                            // collection so it sits in mainValuesCollection next
                                            // to the group entry.
                                            memberDescription.Add(memberDescriptionDictionary);
                                            lineGroupMembersNumbers.Add(memberDescription);
                                        }
                                    }
                                }
                                lineGroupMembersOutput.Add(lineGroupDictionary);
                                mainValuesCollection.Add(lineGroupMembersOutput);
                                foreach (Collection<Dictionary<string, string>> collection in lineGroupMembersNumbers)
                                {
                                    mainValuesCollection.Add(collection);
                                }

                                // Set once per group with the same collection object, so after the
                                // last group the output holds every group and member entry.
                                OutputLineGroupContent.Set(context, mainValuesCollection);
                            }
                            // Runs only inside the OK branch after parsing: it logs the status
                            // code, then each key and value, with a separator after each
                            // dictionary.
                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                base.TrackData("Status Code", response.Key.ToString(), context);
                                base.TrackData("", "Collections Output", context);
                                foreach (Collection<Dictionary<string, string>> collection in mainValuesCollection)
                                {
                                    foreach (Dictionary<string, string> dictionary in collection)
                                    {
                                        foreach (string key in dictionary.Keys)
                                        {
                                            base.TrackData(key, dictionary[key], context);
                                        }
                                        base.TrackData("", "----------------------", context);
                                    }
                                }
                            }
                        }
                    }
                    else if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Reached only for a non-OK status with tracking on; otherwise the failure
                        // is visible only as an empty OutputLineGroup.
                        base.TrackData("", "Get line group failed", context);
                        base.TrackData("Status Code", response.Key.ToString(), context);
                        base.TrackData("Response", response.Value, context);
                    }

                    // Runs after both OK and non-OK responses.
                    OutputLineGroup.Set(context, values);
                }
                catch (Exception ex)
                {
                    // When present, the inner exception's full ToString text is appended to the
                    // message.
                    string errMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", errMessage, context);
                    // When StopOnError is not Yes the error is only logged, and the workflow
                    // continues without these outputs set.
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

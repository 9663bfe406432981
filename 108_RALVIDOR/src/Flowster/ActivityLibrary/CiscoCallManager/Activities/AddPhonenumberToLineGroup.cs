/*
 * Adds one directory number to a Cisco Call Manager line group as a workflow activity. Execute
 * first calls GetNextAvailableLineSelectionOrder, which sends a getLineGroup request over the same
 * session and picks the lowest unused line selection order. Execute then builds an updateLineGroup
 * request whose addMembers block holds that order with the pattern and partition, appends any
 * extra name-value fields, and posts it. The HTTP status of that update decides the Output flag.
 * Any exception is tracked and rethrown only when StopOnError is Yes. Both requests go through the
 * CallManagerSession passed in from the connect activity, so that session must be ready before
 * this runs.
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
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [DisplayName("Add Phone Number To Line Group")]
    [CustomDescription("Adds a phone number to a specified line group")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddPhonenumberToLineGroupDesigner))]
    public sealed class AddPhonenumberToLineGroup : RALVIDORActivityBase
    {
        /// <summary>
        /// Starts with an empty extra-fields collection rather than null, and gives the partition a
        /// literal default that a designer can overwrite.
        /// </summary>
        public AddPhonenumberToLineGroup()
        {
            parametersCollection = new ObservableCollection<NameValuePair>();
            this.RoutePartitionName = "we-devices";
        }

        /// <summary>
        /// Read twice per run, once as the name in the getLineGroup lookup and once as the name of
        /// the group being updated, so both calls target the same group.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Line Group Name")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        [RequiredArgument]
        [Description("Enter the line group name that will be edited")]
        public InArgument<string> LineGroupName { get; set; }

        /// <summary>
        /// Added as the pattern child of directoryNumber only when not blank; a blank pattern still
        /// sends the update, with a directoryNumber that lacks it.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Line Pattern")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        [RequiredArgument]
        [Description("Enter the pattern of the specified phone number you wish to add")]
        public InArgument<string> Pattern { get; set; }

        /// <summary>
        /// Gets the same blank check as Pattern, so clearing the default drops the
        /// routePartitionName element from the request.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("RoutePartitionName")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        [RequiredArgument]
        [Description("Enter the RoutePartitionName of the phone number you wish to add")]
        public InArgument<string> RoutePartitionName { get; set; }

        /// <summary>
        /// Parameters Collection is used to collect the parameter name-value 
        /// pairs passed to this activity
        /// </summary>
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        [Category("Parameters")]
        [DisplayName("Other")]
        [Description("Specify other fields if needed. Only string and number values can be used")]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }

        /// <summary>
        /// Connection Session object
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description(
            "Cisco Call Manager Connection. The Output from " +
            "Connect To Cisco Call Manager activity " +
            "should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// Outputs status
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the status of the operation. 'True' if succeeded, otherwise 'False'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled != YesNoEditor.YesNo.Yes.ToString()) return;
            try
            {
                // A Connection value that is not a CallManagerSession throws InvalidCastException
                // here, which lands in the catch below like any other failure.
                CallManagerSession sess = (CallManagerSession)Connection.Get(context);

                // Building the request xml
                XElement lineGroupRequestXml = new XElement(CallManagerSession.ns + "updateLineGroup");
                // Only the root element is placed in the session's namespace; name, addMembers and
                // the member elements under them are created without a namespace.
                lineGroupRequestXml.Add(new XElement("name", LineGroupName.Get(context)));

                XElement memberRequestXml = new XElement("addMembers");
               
                XElement member = new XElement("member");
                XElement directoryNumber = new XElement("directoryNumber");
                if (!string.IsNullOrWhiteSpace(Pattern.Get(context)))
                {
                    directoryNumber.Add(new XElement("pattern", Pattern.Get(context)));
                }
                if (!string.IsNullOrWhiteSpace(RoutePartitionName.Get(context)))
                {
                    directoryNumber.Add(new XElement("routePartitionName", RoutePartitionName.Get(context)));
                }

                // This extra getLineGroup round trip happens before the update is sent. An empty
                // result means the group could not be read, it has no members, or orders 0 through
                // 99 are all taken.
                string availableLineSelectionOrder = GetNextAvailableLineSelectionOrder(context, sess);
                if (!string.IsNullOrWhiteSpace(availableLineSelectionOrder))
                {
                    member.Add(new XElement("lineSelectionOrder", availableLineSelectionOrder));
                }
                else
                {
                    // Goes to the catch below, so when StopOnError is not Yes the run ends with
                    // the message tracked and Output not set by this run.
                    throw new Exception("No available LineSelectionOrder found.");
                }
                // directoryNumber is appended after lineSelectionOrder, so within member the order
                // element comes first.
                member.Add(directoryNumber);

                memberRequestXml.Add(member);
                lineGroupRequestXml.Add(memberRequestXml);

                // Extra fields go after addMembers at the root of the request. Each value is first
                // tried as XML: "<a>1</a>" becomes a nested a element, while "5" fails to parse
                // and is added as plain text.
                foreach (var nvp in OverwriteAttribute(context, parametersCollection))
                {
                    try
                    {
                        XElement ele = XElement.Parse(nvp.Value);
                        lineGroupRequestXml.Add(new XElement(nvp.Name, ele));
                    }
                    catch (Exception)
                    {
                        lineGroupRequestXml.Add(new XElement(nvp.Name, nvp.Value));
                    }
                }
                // The request is tracked whatever TrackOutputs says, while the response below is
                // tracked only when TrackOutputs is Yes.
                TrackData("requestXML: ", lineGroupRequestXml.ToString(), context);
                KeyValuePair<HttpStatusCode, string> addLineGroupResult = sess.Invoke(
                    CallManagerSession.InvokeMethod.POST, lineGroupRequestXml);

                // Only status 200 counts as success; any other code, including other 2xx codes,
                // sets Output to false without throwing.
                if (addLineGroupResult.Key == HttpStatusCode.OK)
                {
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "Phone number successfully added to Line group", context);
                        TrackData("Response", addLineGroupResult.Value, context);
                    }

                    Output.Set(context, true);
                }
                else
                {
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "Adding phone number to line group failed", context);
                        TrackData("Status Code", addLineGroupResult.Key.ToString(), context);
                        TrackData("Response", addLineGroupResult.Value, context);
                    }

                    Output.Set(context, false);
                }
            }
            catch (Exception ex)
            {
                // The inner exception is appended through ToString, so its type and stack trace
                // are included as well as its message.
                string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    //append additional error 
                    msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }
                TrackData("", msg, context);
                // The rethrown exception carries only the built message, not the original
                // exception object. When StopOnError is not Yes, the failure is absorbed here and
                // Output is not set.
                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(msg);
                }
            }
        }

        /// <summary>
        /// Queries the group and returns, as a string, the lowest order from 0 to 99 not used by a
        /// current member, or an empty string when none is found.
        /// </summary>
        private string GetNextAvailableLineSelectionOrder(NativeActivityContext context, CallManagerSession sess)
        {
            string availableLineSelectionOrder = string.Empty;
            XElement getDirectoryNumberRequestXml = new XElement(CallManagerSession.ns + "getLineGroup");
            getDirectoryNumberRequestXml.Add(new XElement("name", LineGroupName.Get(context)));

            TrackData("getAvailableLineSelectionOrderRequestXml: ", getDirectoryNumberRequestXml.ToString(), context);
            KeyValuePair<HttpStatusCode, string> getLineGroupResult = sess.Invoke(
                CallManagerSession.InvokeMethod.POST, getDirectoryNumberRequestXml);

            // The response body is tracked under the same label as the request.
            TrackData("getAvailableLineSelectionOrderRequestXml: ", getLineGroupResult.Value.ToString(), context);
            if (getLineGroupResult.Key == HttpStatusCode.OK)
            {
                XmlDocument linegroupResultDoc = new XmlDocument();
                // A response body that is not XML makes LoadXml throw, and the exception
                // propagates to Execute's catch.
                linegroupResultDoc.LoadXml(getLineGroupResult.Value);

                List<string> existingLineSelectionOrders = new List<string>();
                // Takes the first members element anywhere in the response. Each child must
                // contain a lineSelectionOrder, or SelectSingleNode returns null and reading
                // InnerText throws.
                XmlNode existingMembers = linegroupResultDoc.SelectSingleNode("//members");
                if (existingMembers != null)
                {
                    foreach (XmlElement existingMember in existingMembers)
                    {
                        existingLineSelectionOrders.Add(existingMember.SelectSingleNode("lineSelectionOrder").InnerText);
                    }
                }
                
                // An empty member list, like a non-OK status, leaves the result empty, so adding
                // to a group with no members ends in Execute's exception.
                if (existingLineSelectionOrders.Count > 0)
                {
                    // Orders are compared as strings. With "0", "1", "3" the loop returns "2";
                    // with "1", "2" it returns "0".
                    for (int lineSelectionOrder = 0; lineSelectionOrder < 100; lineSelectionOrder++)
                    {
                        if (!(existingLineSelectionOrders.Contains(lineSelectionOrder.ToString())))
                        {
                            availableLineSelectionOrder = lineSelectionOrder.ToString();
                            break;
                        }
                    }
                }
            }
            return availableLineSelectionOrder;
        }
    }
}

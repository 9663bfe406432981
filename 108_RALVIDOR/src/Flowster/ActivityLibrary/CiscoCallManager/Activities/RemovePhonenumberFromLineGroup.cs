/*
 * Removes one directory number from a Cisco Call Manager line group by rewriting the whole member
 * list. Execute calls GetMembersOfLineGroup to fetch the group's current members element over the
 * session. It hands that element to RemoveMemberFromLinegroup, which leaves out the member with
 * the matching pattern and closes the gap in line selection orders. The resulting members element
 * is sent inside an updateLineGroup request, whose HTTP status sets Output. Exceptions are tracked
 * and rethrown only when StopOnError is Yes.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_remove_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [DisplayName("Remove Phone Number From Line Group")]
    [CustomDescription("Removes a phone number from a specified line group")]
    [ShowInToolbox(true)]
    [Designer(typeof(RemovePhonenumberFromLineGroupDesigner))]

    public sealed class RemovePhonenumberFromLineGroup : RALVIDORActivityBase
    {
        /// <summary>
        /// Starts with an empty extra-fields collection rather than null, and gives the partition a
        /// literal default.
        /// </summary>
        public RemovePhonenumberFromLineGroup()
        {
            parametersCollection = new ObservableCollection<NameValuePair>();
            this.RoutePartitionName = "we-devices";
        }

        /// <summary>
        /// Sent both in the getLineGroup lookup and as the name of the group being updated.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Line Group Name")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Description("Enter the line group name that will be edited")]
        [RequiredArgument]
        public InArgument<string> LineGroupName { get; set; }

        /// <summary>
        /// Compared by exact string equality against each member's pattern text; the first match
        /// decides which member is dropped.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Line Pattern")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Description("Enter the pattern of the specified phone number you wish to remove")]
        [RequiredArgument]
        public InArgument<string> Pattern { get; set; }

        [Category("Parameters")]
        [DisplayName("RoutePartitionName")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Description("Enter the RoutePartitionName of the phone number you wish to remove")]
        [RequiredArgument]
        public InArgument<string> RoutePartitionName { get; set; }

        /// <summary>
        /// Parameters Collection is used to collect the parameter name-value 
        /// pairs passed to this activity
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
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
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the status of the operation. 'True' if succeeded, otherwise 'False'")]
        [DefaultValue("")]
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
                // here, which is handled by the catch below.
                CallManagerSession sess = (CallManagerSession)Connection.Get(context);

                XElement requestXml = new XElement(CallManagerSession.ns + "updateLineGroup");
                requestXml.Add(new XElement("name", LineGroupName.Get(context)));

                //Get Members of Line group
                XmlNode memberOfLinegroup = GetMembersOfLineGroup(sess, LineGroupName.Get(context));
                // A missing members element (from a non-OK lookup) and an empty one are treated
                // alike: the exception below keeps the update from being sent.
                if (memberOfLinegroup != null && memberOfLinegroup.ChildNodes.Count > 0)
                {
                    // The request carries the complete remaining member list with renumbered
                    // orders, rather than an instruction naming the member to drop.
                    XElement membersElement = RemoveMemberFromLinegroup(memberOfLinegroup, Pattern.Get(context));
                    requestXml.Add(membersElement);
                }
                else
                {
                    throw new Exception("No members found in specified line group");
                }

                // Get Overwrite Attributes
                foreach (var nvp in OverwriteAttribute(context, parametersCollection))
                {
                    try
                    {
                        XElement ele = XElement.Parse(nvp.Value);
                        requestXml.Add(new XElement(nvp.Name, ele));
                    }
                    catch (Exception)
                    {
                        requestXml.Add(new XElement(nvp.Name, nvp.Value));
                    }
                }

                // Invoke the method
                KeyValuePair<HttpStatusCode, string> kvp = sess.Invoke(
                    CallManagerSession.InvokeMethod.POST, requestXml);
                // Only status 200 counts as success; other codes set Output to false without
                // throwing.
                if (kvp.Key == HttpStatusCode.OK)
                {
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "Successfully removed phone number from line group", context);
                        TrackData("Response", kvp.Value, context);
                    }

                    Output.Set(context, true);
                }
                else
                {
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "Removing phone number from line group failed", context);
                        TrackData("Status Code", kvp.Key.ToString(), context);
                        TrackData("Response", kvp.Value, context);
                    }

                    Output.Set(context, false);
                }
            }
            catch (Exception ex)
            {
                // The inner exception is appended through ToString, so its type and stack trace
                // are included.
                string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    //append additional error 
                    msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }
                TrackData("", msg, context);
                // The rethrown exception carries only the built message. Otherwise the failure is
                // absorbed and Output is not set by this run.
                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(msg);
                }
            }
        }

        /// <summary>
        /// Returns the first members element of the getLineGroup response, or null when the status
        /// is not OK. A body that is not XML throws from LoadXml into Execute's catch.
        /// </summary>
        private XmlNode GetMembersOfLineGroup(CallManagerSession callManagerSession, string linegroup)
        {
            XmlNode memberOfLinegroup = null;
            XElement requestXml = new XElement(CallManagerSession.ns + "getLineGroup");
            requestXml.Add(new XElement("name", linegroup));

            KeyValuePair<HttpStatusCode, string> kvp = callManagerSession.Invoke(
                    CallManagerSession.InvokeMethod.POST, requestXml);
            if (kvp.Key == HttpStatusCode.OK)
            {
                XmlDocument responseXml = new XmlDocument();
                responseXml.LoadXml(kvp.Value);
                memberOfLinegroup = responseXml.SelectSingleNode("//members");
                
            }

            return memberOfLinegroup;
        }

        /// <summary>
        /// Builds a new members element from the current members, leaving out the one whose pattern
        /// matches and shifting higher orders down by one. Example: orders 1, 2, 3 with the pattern
        /// on order 2 yield members with orders 1 and 2, the second being the former 3.
        /// </summary>
        private XElement RemoveMemberFromLinegroup(XmlNode membersOfLinegroup, string patternOfMemberToRemoveFromLinegroup)
        {
            XElement membersElement = new XElement("members");
            string lastLineSelectionOrder = string.Empty;
            // "//member" is an absolute path, so it selects every member element in the whole
            // response document, not only those under the passed node.
            foreach (XmlElement member in membersOfLinegroup.SelectNodes("//member"))
            {
                // A member with no pattern element makes SelectSingleNode return null, and reading
                // InnerText then throws.
                if (member.SelectSingleNode(".//pattern").InnerText== patternOfMemberToRemoveFromLinegroup)
                {
                    lastLineSelectionOrder = member.SelectSingleNode(".//lineSelectionOrder").InnerText;
                    break;
                }
            }

            // Members are skipped by order value, so any other member carrying the same order as
            // the removed one is dropped too.
            foreach (XmlElement member in membersOfLinegroup.SelectNodes("//member"))
            {
                if (member.SelectSingleNode(".//lineSelectionOrder").InnerText != lastLineSelectionOrder)
                {
                    // If no pattern matched, lastLineSelectionOrder is still empty, and converting
                    // it in the comparison below throws FormatException. An unknown pattern
                    // therefore fails the run instead of sending an unchanged list.
                    int iLineSelectionOrder = Convert.ToInt32(member.SelectSingleNode(".//lineSelectionOrder").InnerText);

                        //If value of LSO is greater than that of the number to remove, adjust LSO
                    if (iLineSelectionOrder > Convert.ToInt32(lastLineSelectionOrder))
                        {
                            // Decrementing keeps the orders contiguous across the gap. It edits
                            // the loaded response document in place before the member is copied.
                            int newLineSelectionOrder = iLineSelectionOrder - 1;
                            member.SelectSingleNode(".//lineSelectionOrder").InnerText = newLineSelectionOrder.ToString();
                        }
                    
                    // Copies the member, with its edited order, into an XElement through a reader
                    // over the member's subtree.
                    membersElement.Add(XElement.Load(member.CreateNavigator().ReadSubtree()));
                }
            }

                return membersElement;
        }
    }
}

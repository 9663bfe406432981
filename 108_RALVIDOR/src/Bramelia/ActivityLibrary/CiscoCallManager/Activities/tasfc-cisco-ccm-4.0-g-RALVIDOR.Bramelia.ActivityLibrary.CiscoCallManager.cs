/*
 * Updates an existing Cisco Call Manager line group through the session passed in as Connection,
 * and can add or remove one member in the same call. Execute assembles an updateLineGroup request
 * from the group name, any non-blank settings, an addMembers or removeMembers block chosen by
 * AddRemoveGroup, and free-form extra fields, then posts it once. When no line selection order is
 * bound, GetMaxLineGroupId first posts a getLineGroup request for the same name and derives an
 * order from the existing members. The boolean Output reports only whether the update reply was
 * OK, and exceptions are tracked and rethrown only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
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
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
    using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
    using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor;
    using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.ParameterEditors;
    using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;

    /// <summary>
    /// Activity to Edit Line Group
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Edit Line Group")]
    [CustomDescription("Updates the specified line group")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [Designer(typeof(EditLineGroupDesigner))]
    public sealed class EditLineGroup : RALVIDORActivityBase
    {
        #region Properties

        /// <summary>
        /// Gets or sets the line group name to edit
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Line Group Name")]
        [Description("Enter the line group name that will be edited")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LineGroupName { get; set; }
        /// <summary>
        /// Gets or sets the member directory pattern
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Member Directory Pattern")]
        [Description("Enter the member directory pattern")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MemberDirectoryPattern { get; set; }

        /// <summary>
        /// Route partition of the member's directory number. For add or remove it must be non-null
        /// together with MemberDirectoryPattern, but an empty value passes that check and its
        /// element is then left out.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Member Directory Pattern Route Partition Name")]
        [Description("Enter the member directory pattern route partition name")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MemberDirectoryRoutePartitionName { get; set; }
        /// <summary>
        /// Gets or sets the line selection order for the group that should be edited
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Line Selection Order")]
        [Description("Enter the line selection order")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> LineSelectionOrder { get; set; }
        /// <summary>
        /// Gets or sets whether a member is added, removed or neither
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Add / Remove Group")]
        [Description("Choose whether to add or to remove a group. Choose none only for update")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(AddRemoveEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> AddRemoveGroup { get; set; }
        /// <summary>
        /// Gets or sets the Rna Reversion Time Out value
        /// </summary>
        [Category("Parameters")]
        [DisplayName("RnaReversionTimeOut")]
        [Description("Enter the rnaReversionTimeOut")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> RnaReversionTimeOut { get; set; }
        /// <summary>
        /// Gets or sets the distribution algorithm
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Distribution Algorithm")]
        [Description("Enter the distribution algorithm")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XDistributeAlgorithmEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> DistributionAlgorithm { get; set; }
        /// <summary>
        /// Gets or sets the hunt algorithm when no answer
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Hunt Algorithm No Answer")]
        [Description("Enter the hunt algorithm when no answer")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XHuntAlgorithmEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> HuntAlgorithmNoAnswer { get; set; }
        /// <summary>
        /// Gets or sets the hunt algorithm when busy
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Hunt Algorithm Busy")]
        [Description("Enter the hunt algorithm when busy")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XHuntAlgorithmEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> HuntAlgorithmBusy { get; set; }
        /// <summary>
        /// Gets or sets the hunt algorithm when not available
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Hunt Algorithm Not Available")]
        [Description("Enter the hunt algorithm when not available. Default value is 'Try next member; then, try next group in Hunt List'")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XHuntAlgorithmEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> HuntAlgorithmNotAvailable { get; set; }
        /// <summary>
        /// Gets or sets the auto log off hunt value
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Auto Log Off Hunt")]
        [Description("Specify whether to log off hunt automatically")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string AutoLogOffHunt { get; set; }
        /// <summary>
        /// Free-form extra fields appended to the request after the standard ones; each value is
        /// sent as nested XML if it parses as an element, and as text otherwise.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Other")]
        [Description("Specify other fields if needed. Only string and number values can be used")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }
        /// <summary>
        /// Gets or sets the connection to use for searching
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
        /// Gets or sets the output for this activity
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the status of the operation. 'True' if succeeded, otherwise 'False'")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Activity Constructor
        /// </summary>
        public EditLineGroup()
        {
            // Starts empty so that the extra-field loop in Execute has a collection to enumerate
            // even when no extra fields are configured.
            this.parametersCollection = new ObservableCollection<NameValuePair>();
            // The string converts implicitly to a constant InArgument; 'None' matches neither the
            // add nor the remove branch, so by default only the line group settings are updated.
            this.AddRemoveGroup = "None";
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Derives a line selection order from the existing group. It posts getLineGroup for
        /// LineGroupName, takes the largest lineSelectionOrder among the member elements and
        /// returns it plus one. Example: members with orders 1, 2 and 5 give 6, and an OK reply
        /// with no members gives 0. Any exception, such as a non-numeric order, is swallowed, and
        /// the running maximum found so far is returned without adding one.
        /// </summary>
        private int GetMaxLineGroupId(CallManagerSession session, NativeActivityContext context)
        {
            // -1 is both the starting maximum and the result when the lookup reply is not OK.
            int id = -1;
            try
            {
                XElement request = new XElement(RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager.CallManagerSession.ns + "getLineGroup");
                // Looks up the group by the same LineGroupName that Execute then updates.
                request.Add(new XElement("name", LineGroupName.Get(context)));
                KeyValuePair<HttpStatusCode, string> response = session.Invoke(CallManagerSession.InvokeMethod.POST, request);
                if (response.Key == HttpStatusCode.OK)
                {
                    XmlDocument dom = new XmlDocument();
                    dom.LoadXml(response.Value);
                    XmlNodeList lineGroups = dom.GetElementsByTagName("lineGroup");
                    if (lineGroups != null)
                    {
                        // Walks lineGroup, members, member and lineSelectionOrder by element name
                        // at each level, so order values nested anywhere else in the reply are
                        // ignored.
                        foreach (XmlNode lineGroup in lineGroups)
                        {
                            foreach (XmlNode topNode1 in lineGroup.ChildNodes)
                            {
                                if (topNode1.Name == "members")
                                {
                                    foreach (XmlNode memberN1 in topNode1.ChildNodes)
                                    {
                                        if (memberN1.Name == "member")
                                        {
                                            foreach(XmlNode n1 in memberN1.ChildNodes)
                                            {
                                                if (n1.Name == "lineSelectionOrder")
                                                {
                                                    // Convert.ToInt32 throws on non-numeric text, which
                                                    // ends the whole walk through the empty catch below.
                                                    int lineSelOrder = Convert.ToInt32(n1.InnerText);
                                                    if (lineSelOrder > id)
                                                        id = lineSelOrder;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    return id + 1;
                }
            }
            catch { }
            // Reached on a non-OK reply, which returns -1, or after a swallowed exception, which
            // returns the maximum seen so far and may still be -1.
            return id;

        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Execute method for this activity
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity does nothing and leaves Output unset.
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    // get the connection
                    CallManagerSession session = (CallManagerSession)Connection.Get(context);
                    // The root element carries the session namespace; the child elements built
                    // below have none.
                    XElement request = new XElement(RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager.CallManagerSession.ns + "updateLineGroup");
                    request.Add(new XElement("name", LineGroupName.Get(context)));
                    // Each optional setting is added only when it is given: a null timeout, or a
                    // null, empty or whitespace string, keeps its element out of the request.
                    if (RnaReversionTimeOut.Get(context) != null)
                        request.Add(new XElement("rnaReversionTimeOut", RnaReversionTimeOut.Get(context)));
                    if(!string.IsNullOrWhiteSpace(DistributionAlgorithm.Get(context)))
                        request.Add(new XElement("distributionAlgorithm", DistributionAlgorithm.Get(context)));
                    if (!string.IsNullOrWhiteSpace(HuntAlgorithmNoAnswer.Get(context)))
                        request.Add(new XElement("huntAlgorithmNoAnswer", HuntAlgorithmNoAnswer.Get(context)));
                    if (!string.IsNullOrWhiteSpace(HuntAlgorithmBusy.Get(context)))
                        request.Add(new XElement("huntAlgorithmBusy", HuntAlgorithmBusy.Get(context)));
                    if (!string.IsNullOrWhiteSpace(HuntAlgorithmNotAvailable.Get(context)))
                        request.Add(new XElement("huntAlgorithmNotAvailable", HuntAlgorithmNotAvailable.Get(context)));
                    // AutoLogOffHunt is a plain design-time string rather than an argument. Any
                    // non-blank value other than the name of TrueFalse.True is sent as false, and
                    // XElement writes the bool as 'true' or 'false'.
                    if (!string.IsNullOrWhiteSpace(AutoLogOffHunt))
                        request.Add(new XElement("autoLogOffHunt", AutoLogOffHunt == TrueFalse.True.ToString()));

                    // Matching is case-insensitive, and a null AddRemoveGroup selects neither
                    // branch.
                    if (AddRemoveGroup.Get(context)?.ToLower() == "add")
                    {
                        // Only null values are rejected here; an empty pattern or partition passes
                        // and its element is then omitted from directoryNumber. The thrown
                        // exception is handled by the outer catch like any other failure.
                        if (MemberDirectoryPattern.Get(context) == null || MemberDirectoryRoutePartitionName.Get(context) == null)
                        {
                            throw new Exception("When adding a new group please specify the line selection order, member directory pattern, member directory route partition name");
                        }
                        // Exactly one member is added per run.
                        XElement addMembers = new XElement("addMembers");
                        XElement member = new XElement("member");
                        int lineSelectionOrderNo = -1;
                        // An unbound LineSelectionOrder, one with no expression, triggers an extra
                        // getLineGroup round trip before the update is sent.
                        if (LineSelectionOrder.Expression == null)
                        {
                            lineSelectionOrderNo = GetMaxLineGroupId(session, context);
                        }
                        else
                        {
                            lineSelectionOrderNo = LineSelectionOrder.Get(context);
                        }

                        // The request nests addMembers, then member, then lineSelectionOrder plus
                        // a directoryNumber holding pattern and routePartitionName.
                        XElement lineSelectionOrder = new XElement
                            (
                                "lineSelectionOrder",
                                lineSelectionOrderNo
                            );
                        member.Add(lineSelectionOrder);
                        XElement directoryNumber = new XElement("directoryNumber");
                        if (!string.IsNullOrWhiteSpace(MemberDirectoryPattern.Get(context)))
                            directoryNumber.Add(new XElement("pattern", MemberDirectoryPattern.Get(context)));
                        if (!string.IsNullOrWhiteSpace(MemberDirectoryRoutePartitionName.Get(context)))
                            directoryNumber.Add(new XElement("routePartitionName", MemberDirectoryRoutePartitionName.Get(context)));
                        member.Add(directoryNumber);
                        addMembers.Add(member);
                        request.Add(addMembers);
                    }
                    else if (AddRemoveGroup.Get(context)?.ToLower() == "remove")
                    {
                        // Applies the same null-only check as the add branch.
                        if (MemberDirectoryPattern.Get(context) == null || MemberDirectoryRoutePartitionName.Get(context) == null)
                        {
                            throw new Exception("When removing a group please specify the remove member directory pattern and the remove member directory route partition name");
                        }
                        // Builds the same member shape as the add branch, placed under
                        // removeMembers instead.
                        XElement removeMembers = new XElement("removeMembers");
                        XElement member = new XElement("member");
                        int lineSelectionOrderNo = -1;
                        // Uses the same fallback as the add branch, so an unbound order is derived
                        // from GetMaxLineGroupId here too.
                        if (LineSelectionOrder.Expression == null)
                        {
                            lineSelectionOrderNo = GetMaxLineGroupId(session, context);
                        }
                        else
                        {
                            lineSelectionOrderNo = LineSelectionOrder.Get(context);
                        }
                        XElement lineSelectionOrder = new XElement
                            (
                                "lineSelectionOrder",
                                lineSelectionOrderNo
                            );
                        member.Add(lineSelectionOrder);
                        XElement directoryNumber = new XElement("directoryNumber");
                        if (!string.IsNullOrWhiteSpace(MemberDirectoryPattern.Get(context)))
                            directoryNumber.Add(new XElement("pattern", MemberDirectoryPattern.Get(context)));
                        if (!string.IsNullOrWhiteSpace(MemberDirectoryRoutePartitionName.Get(context)))
                            directoryNumber.Add(new XElement("routePartitionName", MemberDirectoryRoutePartitionName.Get(context)));
                        member.Add(directoryNumber);
                        removeMembers.Add(member);
                        request.Add(removeMembers);
                    }

                    // add other fields
                    foreach (NameValuePair nvp in base.OverwriteAttribute(context, this.parametersCollection))
                    {
                        // try parse as xml
                        try
                        {
                            // A value that parses as one XML element is nested inside an element
                            // named by the pair, e.g. name x with value '<y>1</y>' gives
                            // <x><y>1</y></x>.
                            XElement child = XElement.Parse(nvp.Value);
                            request.Add(new XElement(nvp.Name, child));
                        }
                        catch (Exception)
                        {
                            // A value that fails to parse, such as '42', is added as text content.
                            // A Name that is not a valid XML name throws here again and reaches
                            // the outer catch.
                            request.Add(new XElement(nvp.Name, nvp.Value));
                        }
                    }
                    // This is the single update call; the only request sent before it is the
                    // optional getLineGroup lookup.
                    KeyValuePair<HttpStatusCode, string> response = session.Invoke(CallManagerSession.InvokeMethod.POST, request);
                    // Only HTTP 200 counts as success.
                    if(response.Key == HttpStatusCode.OK)
                    {
                        if (TrackOutputs == YesNo.Yes.ToString())
                        {
                            base.TrackData(String.Empty, "Line group updated successfully", context);
                            base.TrackData("Response", response.Value, context);
                        }
                        // Output is true only on an OK reply.
                        this.Output.Set(context, true);
                    }
                    else
                    {
                        // A non-OK reply is parsed as an XML fault; a body that is not XML makes
                        // LoadXml throw, so the outer catch runs and Output is not set.
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(response.Value);
                        XmlNodeList messages = doc.GetElementsByTagName("faultstring");
                        bool uniqueConstraint = false;
                        // Only the first faultstring is inspected, and the text match is
                        // case-sensitive.
                        if (messages.Count > 0 && messages[0].InnerText.Contains("Unique constraint"))
                        {
                            uniqueConstraint = true;
                        }
                        if (TrackOutputs == YesNo.Yes.ToString())
                        {
                            base.TrackData(String.Empty, "Edit line group failed", context);
                            base.TrackData("Status Code", response.Key.ToString(), context);
                            // For a unique-constraint fault only the status code is tracked, not
                            // the raw response body.
                            if (!uniqueConstraint)
                            {
                                base.TrackData("Response", response.Value, context);
                            }
                        }
                        // A server-side failure sets false but does not throw, even when
                        // StopOnError is Yes.
                        this.Output.Set(context, false);
                    }
                    
                }
                catch (Exception ex)
                {
                    // Formats the error as in GetDeviceProfile: the exception message plus, when
                    // present, the full inner exception text.
                    string m = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        m += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error message is tracked regardless of the TrackOutputs setting.
                    base.TrackData(String.Empty, m, context);
                    // When StopOnError is not Yes execution continues with Output unset; otherwise
                    // a new exception carrying only the message text is thrown.
                    if (this.StopOnError == YesNo.Yes.ToString())
                        throw new Exception(m);
                }
            }
        }

        #endregion
    }
}

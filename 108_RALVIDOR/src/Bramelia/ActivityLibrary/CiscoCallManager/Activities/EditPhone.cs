/*
 * Implements a workflow activity that updates one phone on a Cisco Call Manager server through a
 * session object that an earlier connect activity produced. When the activity is enabled, Execute
 * reads the designer-bound arguments and builds an updatePhone XML body from them. It then appends
 * the free-form extra fields and posts the body through the session. The HTTP status decides the
 * boolean Output, and the base class's TrackData records messages. Exceptions are caught in one
 * place, tracked, and rethrown only when StopOnError is Yes.
 */
using System;
using System.Net.Http;
using System.Net;
using System.Activities;
using System.ComponentModel;
using System.Activities.Hosting;
using System.Collections.Generic;
using System.Linq;
using System.Activities.Presentation.PropertyEditing;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using System.Collections.ObjectModel;

using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;


namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    /// <summary>
    /// These attributes place the activity in the designer toolbox under the Cisco Call Manager
    /// path and bind it to EditPhoneDesigner; they have no effect on Execute.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Edit Phone")]
    [CustomDescriptionAttribute("Updates the specified phone's information")]
    [ActivityTreePathAttribute("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(EditPhoneDesigner))]
    public sealed class EditPhone : RALVIDORActivityBase
    {
        /// <summary>
        /// The base constructor runs first, then the extra-fields collection is created, so the
        /// designer editor and Execute always start from a non-null, empty collection.
        /// </summary>
        public EditPhone()
            : base()
        {
            // Execute passes this collection to OverwriteAttribute and loops over the result, so
            // assigning null here or in the designer would reach that call.
            this.parametersCollection = new ObservableCollection<NameValuePair>();
        }
        #region Parameters

        /// <summary>
        /// This is the only phone field written unconditionally: its value always becomes the name
        /// element, even when it is blank.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Enter the phone's name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PhoneName { get; set; }

        /// <summary>
        /// This and the following string parameters are each checked with IsNullOrWhiteSpace in
        /// Execute, so an empty or all-space value leaves its element out of the request entirely.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Enter the new phone's description")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PhoneDescription { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Product ID")]
        [Description("Enter the product ID string")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Product { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Protocol")]
        [Description("Enter the new phone's protocol")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Protocol { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Protocol Side")]
        [Description("Enter the new phone's protocol side")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ProtocolSide { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Class ID")]
        [Description("Enter the new phone's class ID string")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClassID { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device Pool Name")]
        [Description("Enter the device pool name")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DevicePoolName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Phone Template Name")]
        [Description("Enter the phone template name")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PhoneTemplateName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Common Phone Config Name")]
        [Description("Enter the common phone configuration name")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CommonPhoneConfigName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Calling Search Space Name")]
        [Description("Enter the calling search space name")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CallingSearchSpaceName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Default Profile Name")]
        [Description("Enter the default profile name")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DefaultProfileName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Location Name")]
        [Description("Enter the location name")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationName { get; set; }

        /// <summary>
        /// This property and the next three use XStatusEditor rather than the combo editor. Execute
        /// still treats them as plain strings, and a non-blank value is copied verbatim into its
        /// element.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device Mobility Mode")]
        [Description("Enter the device mobility mode")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(XStatusEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> DeviceMobilityMode { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Use Trusted Relay Point")]
        [Description("Specify the trusted relay point option")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(XStatusEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> UseTrustedRelayPoint { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Always Use Prime Line")]
        [Description("Specify the always use prime line option")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(XStatusEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> AlwaysUsePrimeLine { get; set; }


        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Always Use Prime Line For Voice Message")]
        [Description("Specify the always use prime line for voice message option")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(XStatusEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> AlwaysUsePrimeLineForVoiceMessage { get; set; }


        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Soft Key Template Name")]
        [Description("Enter the soft key template name")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SoftKeyTemplateName { get; set; }

        /// <summary>
        /// One value fills two elements in Execute, telecasterServiceName and name, inside a single
        /// services/service block; only one service can be sent.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Telecaster Service Name")]
        [Description("Enter the telecaster service name e.g. 'logout'")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TelecasterServiceName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Common Device Config Name")]
        [Description("Enter the common device config name")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CommonDeviceConfigName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Presence Group Name")]
        [Description("Specify the presence group name")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PresenceGroupName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Owner Username")]
        [Description("Enter the owner username")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> OwnerUsername { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Security Profile Name")]
        [Description("Specify the security profile name")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SecurityProfileName { get; set; }

        /// <summary>
        /// Properties in the Line category all feed the single line element that Execute always
        /// adds under lines, whether or not any of them is set.
        /// </summary>
        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Index")]
        [Description("Enter the line index")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> LineIndex { get; set; }

        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Label")]
        [Description("Enter the line label")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LineLabel { get; set; }

        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Display")]
        [Description("Enter the line display")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LineDisplay { get; set; }

        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Directory number UUID")]
        [Description("Enter the directory number UUID ")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LineDirnUUID { get; set; }

        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Pattern")]
        [Description("Enter the line pattern")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LinePattern { get; set; }

        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Partition Name UUID")]
        [Description("Enter the partition name UUID")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LinePartitionNameUUID { get; set; }

        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Partition Name")]
        [Description("Enter the partition name")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LinePartitionName { get; set; }

        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Display Ascii")]
        [Description("Enter the display ascii")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LineDisplayAscii { get; set; }

        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("El64Mask")]
        [Description("Enter the 64 Mask")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LineEl64Mask { get; set; }

        /// <summary>
        /// Like LineIndex and LineBusyTrigger, this int is written on every run with no blank
        /// check, so whatever value the argument yields is sent.
        /// </summary>
        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Max Number of Calls")]
        [Description("Enter the max number of calls")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> LineMaxNumCalls { get; set; }

        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Busy Trigger")]
        [Description("Enter the busy trigger")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> LineBusyTrigger { get; set; }

        /// <summary>
        /// The four caller-display flags are checked only for null, not whitespace, so an empty
        /// string still produces an empty element inside callInfoDisplay.
        /// </summary>
        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Caller Name")]
        [Description("Set the caller name")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> LineCallerName { get; set; }

        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Caller Number")]
        [Description("Set the caller number")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> LineCallNumber { get; set; }

        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Redirected Number")]
        [Description("Set the line redirected number")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> LineRedirectedNumber { get; set; }

        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Dialed Number")]
        [Description("Set the line dialed number")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> LineDialedNumber { get; set; }

        /// <summary>
        /// The extra fields land after the lines element, and their names are not checked against
        /// the built-in ones. A pair named description, for example, adds a second description
        /// element rather than replacing the first.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Other")]
        [Description("Specify other fields if needed. Only string and number values can be used")]
        [Browsable(true)]

        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }
        #endregion Parameters

        #region Connection

        /// <summary>
        /// Execute casts this value to CallManagerSession; any other object type throws
        /// InvalidCastException, which the outer catch turns into a tracked error.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Cisco Call Manager Connection. The Output from Connect To Cisco Call Manager activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> Connection { get; set; }

        #endregion Connection

        #region Output

        /// <summary>
        /// This is set to true only for HTTP 200 and to false for any other status. It is never set
        /// when the activity is disabled or when an exception is caught.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the status of the operation. 'True' if succeeded, otherwise 'False'")]
        [Browsable(true)]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion Output

        /// <summary>
        /// Every step from building the request to tracking the response runs inside one try block,
        /// so a failure at any point ends in the same error path.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than Yes, the whole method is skipped: no request is
            // sent and no output is set.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    // The session is used only at the Invoke call further down; all the XML is
                    // assembled first.
                    CallManagerSession cmSess = (CallManagerSession)this.Connection.Get(context);

                    // Only the root element carries the session's namespace; every child is
                    // created from a plain string name and so is in no namespace.
                    XElement requestBody = new XElement(CallManagerSession.ns + "updatePhone");
                    // The name element is added first, so it leads the request. The other children
                    // follow in the order of the checks below, then services, lines and the extra
                    // fields.
                    requestBody.Add(
                        new XElement("name", this.PhoneName.Get(context))
                        );


                    // Each optional field follows the same pattern: read the argument, and append
                    // an element named after the API field only when the value is non-blank.
                    if (!String.IsNullOrWhiteSpace(this.PhoneDescription.Get(context)))
                        requestBody.Add(
                            new XElement("description", this.PhoneDescription.Get(context))
                        );

                    if (!String.IsNullOrWhiteSpace(this.Product.Get(context)))
                        requestBody.Add(
                            new XElement("product", this.Product.Get(context))
                        );

                    if (!String.IsNullOrWhiteSpace(this.Protocol.Get(context)))
                        requestBody.Add(
                            new XElement("protocol", this.Protocol.Get(context))
                        );

                    if (!String.IsNullOrWhiteSpace(this.ProtocolSide.Get(context)))
                        requestBody.Add(
                            new XElement("protocolSide", this.ProtocolSide.Get(context))
                        );

                    if (!String.IsNullOrWhiteSpace(this.DevicePoolName.Get(context)))
                        requestBody.Add(
                            new XElement("devicePoolName", this.DevicePoolName.Get(context))
                        );

                    if (!String.IsNullOrWhiteSpace(this.PhoneTemplateName.Get(context)))
                        requestBody.Add(
                            new XElement("phoneTemplateName", this.PhoneTemplateName.Get(context))
                        );

                    if (!String.IsNullOrWhiteSpace(this.CommonPhoneConfigName.Get(context)))
                        requestBody.Add(
                            new XElement("commonPhoneConfigName", this.CommonPhoneConfigName.Get(context))
                        );

                    if (!String.IsNullOrWhiteSpace(this.DefaultProfileName.Get(context)))
                        requestBody.Add(
                            new XElement("defaultProfileName", this.DefaultProfileName.Get(context))
                        );

                    if (!String.IsNullOrWhiteSpace(this.LocationName.Get(context)))
                        requestBody.Add(
                            new XElement("locationName", this.LocationName.Get(context))
                        );

                    if (!String.IsNullOrWhiteSpace(this.DeviceMobilityMode.Get(context)))
                        requestBody.Add(
                            new XElement("deviceMobilityMode", this.DeviceMobilityMode.Get(context))
                        );

                    if (!String.IsNullOrWhiteSpace(this.UseTrustedRelayPoint.Get(context)))
                        requestBody.Add(
                            new XElement("useTrustedRelayPoint", this.UseTrustedRelayPoint.Get(context))
                        );

                    if (!String.IsNullOrWhiteSpace(this.AlwaysUsePrimeLine.Get(context)))
                        requestBody.Add(
                            new XElement("alwaysUsePrimeLine", this.AlwaysUsePrimeLine.Get(context))
                        );

                    if (!String.IsNullOrWhiteSpace(this.AlwaysUsePrimeLineForVoiceMessage.Get(context)))
                        requestBody.Add(
                            new XElement("alwaysUsePrimeLineForVoiceMessage", this.AlwaysUsePrimeLineForVoiceMessage.Get(context))
                        );

                    if (!String.IsNullOrWhiteSpace(this.PresenceGroupName.Get(context)))
                        requestBody.Add(
                            new XElement("presenceGroupName", this.PresenceGroupName.Get(context))
                        );

                    if (!String.IsNullOrWhiteSpace(this.SecurityProfileName.Get(context)))
                        requestBody.Add(
                            new XElement("securityProfileName", this.SecurityProfileName.Get(context))
                        );

                    // The XML name here is softkeyTemplateName with a lower-case k, which differs
                    // from the property name; keep it when renaming.
                    if (!String.IsNullOrWhiteSpace(this.SoftKeyTemplateName.Get(context)))
                        requestBody.Add(
                            new XElement("softkeyTemplateName", this.SoftKeyTemplateName.Get(context))
                        );

                    if (!String.IsNullOrWhiteSpace(this.CallingSearchSpaceName.Get(context)))
                        requestBody.Add(
                            new XElement("callingSearchSpaceName", this.CallingSearchSpaceName.Get(context))
                        );

                    // The element is spelled ownerUserName with a capital N, unlike the property
                    // OwnerUsername.
                    if (!String.IsNullOrWhiteSpace(this.OwnerUsername.Get(context)))
                        requestBody.Add(
                            new XElement("ownerUserName", this.OwnerUsername.Get(context))
                        );

                    if (!String.IsNullOrWhiteSpace(this.CommonDeviceConfigName.Get(context)))
                        requestBody.Add(
                            new XElement("commonDeviceConfigName", this.CommonDeviceConfigName.Get(context))
                        );


                    // Services
                    if (!String.IsNullOrWhiteSpace(this.TelecasterServiceName.Get(context)))
                    {
                        // With TelecasterServiceName set to "logout", this produces a services
                        // element holding one service whose telecasterServiceName and name are
                        // both "logout".
                        XElement services = new XElement("services");
                        XElement service = new XElement("service");
                        service.Add(new XElement("telecasterServiceName", this.TelecasterServiceName.Get(context)));
                        service.Add(new XElement("name", this.TelecasterServiceName.Get(context)));

                        services.Add(service);

                        requestBody.Add(services);
                    }
                    // End of Services


                    XElement lines = new XElement("lines");
                    // The lines element and its single line are added on every run, even when no
                    // Line property is set; such a request still carries index, maxNumCalls,
                    // busyTrigger and empty dirn and callInfoDisplay elements.
                    XElement line = new XElement("line");

                    // All four display children are built up front from the raw values and
                    // attached only if the matching value is non-null. A null value would
                    // otherwise give an empty element because XElement ignores null content.
                    XElement callInfoDisplay = new XElement("callInfoDisplay");
                    XElement callerName = new XElement("callerName", this.LineCallerName.Get(context) );
                    XElement callerNumber = new XElement("callerNumber", this.LineCallNumber.Get(context) );
                    XElement redirectedNumber = new XElement("redirectedNumber", this.LineRedirectedNumber.Get(context));
                    XElement dialedNumber = new XElement("dialedNumber", this.LineDialedNumber.Get(context));

                    if (this.LineCallerName.Get(context) != null)
                        callInfoDisplay.Add(callerName);

                    if (this.LineCallNumber.Get(context) != null)
                        callInfoDisplay.Add(callerNumber);

                    if (this.LineRedirectedNumber.Get(context) != null)
                        callInfoDisplay.Add(redirectedNumber);

                    if (this.LineDialedNumber.Get(context) != null)
                        callInfoDisplay.Add(dialedNumber);


                    // dirn is always added to the line, even if none of the UUID, pattern or
                    // partition checks below adds anything to it.
                    XElement dirn = new XElement("dirn");

                    if (!String.IsNullOrWhiteSpace(this.LineDirnUUID.Get(context)))
                    {
                        // The UUID is wrapped in braces, so "abc" is sent as uuid="{abc}". A value
                        // that already includes braces would end up with two pairs.
                        dirn.Add(new XAttribute("uuid", "{" + this.LineDirnUUID.Get(context) + "}"));
                    }

                    if (!String.IsNullOrWhiteSpace(this.LinePattern.Get(context)))
                    {
                        XElement pattern = new XElement("pattern", this.LinePattern.Get(context));
                        dirn.Add(pattern);
                    }

                    // The partition UUID is read only inside this branch, so a UUID given without
                    // a partition name is silently dropped.
                    if (!String.IsNullOrWhiteSpace(this.LinePartitionName.Get(context)))
                    {
                        XElement routePartitionName = new XElement("routePartitionName", this.LinePartitionName.Get(context));
                        if (!String.IsNullOrWhiteSpace(this.LinePartitionNameUUID.Get(context)))
                        {
                            routePartitionName.Add(new XAttribute("uuid", "{" + this.LinePartitionNameUUID.Get(context) + "}"));
                        }
                        dirn.Add(routePartitionName);
                    }



                    // Inside line, the children end up ordered as index, label, display,
                    // displayAscii, e164Mask, maxNumCalls, busyTrigger, dirn and callInfoDisplay.
                    line.Add(new XElement("index", this.LineIndex.Get(context)));

                    if (!String.IsNullOrWhiteSpace(this.LineLabel.Get(context)))
                        line.Add(new XElement("label", this.LineLabel.Get(context)));

                    if (!String.IsNullOrWhiteSpace(this.LineDisplay.Get(context)))
                        line.Add(new XElement("display", this.LineDisplay.Get(context)));

                    if (!String.IsNullOrWhiteSpace(this.LineDisplayAscii.Get(context)))
                        line.Add(new XElement("displayAscii", this.LineDisplayAscii.Get(context)));

                    // The property LineEl64Mask is written under the element name e164Mask.
                    if (!String.IsNullOrWhiteSpace(this.LineEl64Mask.Get(context)))
                        line.Add(new XElement("e164Mask", this.LineEl64Mask.Get(context)));


                    // These two ints are added with no check, unlike the string fields around
                    // them.
                    line.Add(new XElement("maxNumCalls", this.LineMaxNumCalls.Get(context)));
                    line.Add(new XElement("busyTrigger", this.LineBusyTrigger.Get(context)));


                    // dirn and callInfoDisplay are attached only after the scalar line fields,
                    // which keeps them at the end of the line element.
                    line.Add(dirn);
                    line.Add(callInfoDisplay);

                    // The lines block is attached after every optional phone field and the
                    // services block, and before the extra fields from the loop below.
                    lines.Add(line);
                    requestBody.Add(lines);

                    // The loop reads the list returned by the base method, not
                    // parametersCollection itself, so whatever that method returns is what gets
                    // sent.
                    List<NameValuePair> otherFieldsCollection = base.OverwriteAttribute(context, parametersCollection);
                    foreach (NameValuePair otherField in otherFieldsCollection)
                    {
                        try
                        {
                            // A value that parses as XML, such as "<uuid>1</uuid>", is nested as a
                            // child element. Text like "42" makes Parse throw, and it falls
                            // through to the catch, where it is added as plain text.
                            XElement xValue = XElement.Parse(otherField.Value);
                            requestBody.Add(new XElement(otherField.Name, xValue));

                        }
                        catch (Exception)
                        {
                            // A null value also ends up here and gives an empty element. A Name
                            // that is not a valid XML name throws again from this line and is
                            // handled by the outer catch.
                            requestBody.Add(new XElement(otherField.Name, otherField.Value));
                        }
                    }

                    // The session receives the finished body and POST and returns the HTTP status
                    // paired with the response body string, which is used for tracking below.
                    KeyValuePair<HttpStatusCode, string> returnedStatus = cmSess.Invoke(CallManagerSession.InvokeMethod.POST, requestBody);

                    // Only an exact 200 counts as success; any other status, including other 2xx
                    // codes, takes the failure branch.
                    if (returnedStatus.Key == HttpStatusCode.OK)
                    {
                        // Success and failure details are tracked only when TrackOutputs is Yes,
                        // but Output is set either way.
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("", "Phone updated successfully", context);

                            base.TrackData("Response", returnedStatus.Value, context);
                        }

                        this.Output.Set(context, true);
                    }
                    else
                    {
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // On failure the status code is tracked as its enum name, for example
                            // "BadRequest", alongside the raw response body.
                            base.TrackData("", "Edit phone failed", context);
                            base.TrackData("Status Code", returnedStatus.Key.ToString(), context);

                            base.TrackData("Response", returnedStatus.Value, context);
                        }

                        this.Output.Set(context, false);
                    }
                }
                catch (Exception exceptionObject)
                {

                    // The message includes the exception's Message. If there is an inner
                    // exception, its full ToString text, including its stack trace, is appended on
                    // a new line.
                    String errorMsg = "An error has occurred. The error is \"" + exceptionObject.Message.ToString() + "\"";
                    if (exceptionObject.InnerException != null && exceptionObject.InnerException.ToString().Length > 0)
                        errorMsg = errorMsg + "\nAdditional error info: \"" + exceptionObject.InnerException.ToString() + "\"";

                    // Errors are tracked whether or not TrackOutputs is Yes.
                    base.TrackData("", errorMsg, context);

                    // With StopOnError set to Yes, a new plain Exception carrying only the message
                    // text is thrown, so the original exception type and stack are not passed on.
                    // Otherwise the error is swallowed and Output stays unset.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMsg);
                }
            }
        }
    }
}

/*
 * Builds a Cisco Call Manager addPhone XML request from workflow arguments, sends it through a
 * call manager session passed in as Connection, and reports whether the server answered with HTTP
 * OK. Execute does work only when the inherited Enabled setting is Yes. It adds most phone fields
 * only when they are non-blank and assembles at most one line entry, which is attached only when
 * index, pattern and partition are all given. It then appends free-form name/value pairs and posts
 * the request. Every exception raised along the way ends in one handler that records a message and
 * rethrows only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseEditor;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.XStatusEditor;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    /// <summary>
    /// Workflow activity built on RALVIDORActivityBase, whose Enabled, TrackOutputs and StopOnError
    /// settings and TrackData and OverwriteAttribute helpers drive Execute. All phone settings are
    /// workflow arguments, so each is read with Get(context) at run time rather than held on the
    /// instance.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Phone")]
    [CustomDescriptionAttribute("Adds the specified phone")]
    [ActivityTreePathAttribute("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(AddPhoneDesigner))]
    public sealed class AddPhone : RALVIDORActivityBase
    {
        /// <summary>
        /// Compared in Execute against the exact text of TrueFalse.True. Any other value, including
        /// null, leaves the request untracked. The constructor starts it at the TrueFalse.False
        /// text, so showing the request is opt-in.
        /// </summary>
        [DefaultValue("")]
        [Category("Misc")]
        [DisplayName("Show XML Result")]
        [Description("Set this parameter to true in order to see the XML API request")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> ShowXML { get; set; }

        /// <summary>
        /// Written as the first child of phone on every run, even when blank, because unlike the
        /// other fields it has no blank check. A null value yields an empty name element rather
        /// than an exception.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Enter the new phone's name. Only URL-friendly characters are allowed")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PhoneName { get; set; }

        /// <summary>
        /// Sent as a description element only when the text is non-blank; null, empty and
        /// whitespace-only values are all dropped from the request.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Enter the new phone's description")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PhoneDescription { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device Pool Name")]
        [Description("Enter the device pool name")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DevicePoolName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device Pool UUID")]
        [Description("Enter the device pool UUID")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DevicePoolUID { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Common Device Config Name")]
        [Description("Enter the common device config name")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CommonDeviceConfigName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Common Device Config UUID")]
        [Description("Enter the common device config UUID")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CommonDeviceConfigUID { get; set; }

        /// <summary>
        /// Sent under the lower-case element name product, and only when non-blank; like the other
        /// optional phone fields, its position in the request follows the order of the checks in
        /// Execute.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Product ID")]
        [Description("Enter the product ID string")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Product { get; set; }

        [DefaultValue("")] 
        [Category("Parameters")]
        [DisplayName("Protocol")]
        [Description("Enter the new phone's protocol")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Protocol { get; set; }

        /// <summary>
        /// Has a non-empty default from the constructor, so a phoneTemplateName element is sent
        /// unless the workflow clears this argument to blank text.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Phone Template Name")]
        [Description("Enter the phone template name")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PhoneTemplateName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Common Phone Config Name")]
        [Description("Enter the common phone configuration name")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CommonPhoneConfigName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Default Profile Name")]
        [Description("Enter the default profile name")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DefaultProfileName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Protocol Side")]
        [Description("Enter the new phone's protocol side")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ProtocolSide { get; set; }

        /// <summary>
        /// Sent under the element name class, not classID. The constructor sets it to Phone, so the
        /// element is present by default.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Class ID")]
        [Description("Enter the new phone's class ID string")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClassID { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Location Name")]
        [Description("Enter the location name")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Location UUID")]
        [Description("Enter the location UUID")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationUUID { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Owner Username")]
        [Description("Enter the owner username")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> OwnerUsername { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Owner Username UUID")]
        [Description("Enter the owner username UUID")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> OwnerUsernameUUID { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Subscribe Calling Search Space Name")]
        [Description("Enter the Subscribe Calling Search Space Name")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SubscribeCallingSearchSpaceName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Subscribe Calling Search Space UUID")]
        [Description("Enter the Subscribe Calling Search Space UUID")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SubscribeCallingSearchSpaceUUID { get; set; }

        /// <summary>
        /// Only a non-null value of zero or more is written as index. A null or negative value
        /// clears indexFlag in Execute, and the whole lines block is then left out of the request.
        /// </summary>
        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Index")]
        [Description("Enter the line index")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> LineIndex { get; set; }

        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Label")]
        [Description("Enter the line label")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LineLabel { get; set; }

        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Display")]
        [Description("Enter the line display")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LineDisplay { get; set; }

        /// <summary>
        /// When non-blank, set as a uuid attribute on the dirn element after being wrapped in curly
        /// braces, so abc becomes {abc}. Supply it without braces or they will be doubled.
        /// </summary>
        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Directory number UUID")]
        [Description("Enter the directory number UUID ")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LineDirnUUID { get; set; }

        /// <summary>
        /// Written as dirn/pattern when non-blank. When blank, optionalFlag is cleared and no line
        /// is sent at all, along with every other line setting.
        /// </summary>
        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Pattern")]
        [Description("Enter the line pattern")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LinePattern { get; set; }

        /// <summary>
        /// Read only when LinePartitionName is non-blank, then added as a braced uuid attribute on
        /// routePartitionName; on its own it has no effect on the request.
        /// </summary>
        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Partition Name UUID")]
        [Description("Enter the partition name UUID")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LinePartitionNameUUID { get; set; }

        /// <summary>
        /// Written as dirn/routePartitionName when non-blank. When blank, primaryFlag is cleared
        /// and the lines block is dropped.
        /// </summary>
        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Partition Name")]
        [Description("Enter the partition name")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LinePartitionName { get; set; }

        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Display Ascii")]
        [Description("Enter the display ascii")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LineDisplayAscii { get; set; }

        /// <summary>
        /// Sent under the element name e164Mask inside the line, and only when the text is
        /// non-blank.
        /// </summary>
        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("El64Mask")]
        [Description("Enter the 64 Mask")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LineEl64Mask { get; set; }

        /// <summary>
        /// Written as maxNumCalls when set. If it is null while LineIndex is non-null and pattern
        /// and partition are both non-blank, Execute throws.
        /// </summary>
        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Max Number of Calls")]
        [Description("Enter the max number of calls")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> LineMaxNumCalls { get; set; }

        /// <summary>
        /// Written as busyTrigger when set. It follows the same rule as LineMaxNumCalls and throws
        /// under the same three conditions when left null.
        /// </summary>
        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Busy Trigger")]
        [Description("Enter the busy trigger")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> LineBusyTrigger { get; set; }

        /// <summary>
        /// This and the next three callInfoDisplay arguments are checked only against null, not
        /// blankness. An empty string still produces an empty callerName element, while null leaves
        /// the element out.
        /// </summary>
        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Caller Name")]
        [Description("Set the caller name")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> LineCallerName { get; set; }

        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Caller Number")]
        [Description("Set the caller number")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> LineCallNumber { get; set; }

        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Redirected Number")]
        [Description("Set the line redirected number")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> LineRedirectedNumber { get; set; }

        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Dialed Number")]
        [Description("Set the line dialed number")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> LineDialedNumber { get; set; }

        /// <summary>
        /// This argument and the three after it use the XStatusEditor drop-down. Execute copies
        /// whatever text they hold into the request unchanged whenever it is non-blank.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device Mobility Mode")]
        [Description("Enter the device mobility mode")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(XStatusEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> DeviceMobilityMode { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Use Trusted Relay Point")]
        [Description("Specify the trusted relay point option")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(XStatusEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> UseTrustedRelayPoint { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Always Use Prime Line")]
        [Description("Specify the always use prime line option")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(XStatusEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> AlwaysUsePrimeLine { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Always Use Prime Line For Voice Message")]
        [Description("Specify the always use prime line for voice message option")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(XStatusEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> AlwaysUsePrimeLineForVoiceMessage { get; set; }

        /// <summary>
        /// Has a constructor default, so a presenceGroupName element is sent unless the workflow
        /// clears it to blank text.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Presence Group Name")]
        [Description("Specify the presence group name")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PresenceGroupName { get; set; }

        /// <summary>
        /// Defaults in the constructor to a fixed profile name, so securityProfileName is part of
        /// every request unless this argument is set to blank.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Security Profile Name")]
        [Description("Specify the security profile name")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SecurityProfileName { get; set; }

        /// <summary>
        /// Sent under the element name softkeyTemplateName, with a lower-case k, and only when
        /// non-blank.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Soft Key Template Name")]
        [Description("Enter the soft key template name")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SoftKeyTemplateName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Calling Search Space Name")]
        [Description("Enter the calling search space name")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CallingSearchSpaceName { get; set; }

        /// <summary>
        /// A non-blank value produces a services block holding exactly one service. The same text
        /// is written to both its telecasterServiceName and name children.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Telecaster Service Name")]
        [Description("Enter the telecaster service name e.g. 'logout'")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TelecasterServiceName { get; set; }

        /// <summary>
        /// Extra phone children. Each pair is passed through the inherited OverwriteAttribute, and
        /// its Name becomes the element name. Its Value is nested as XML when it parses as an XML
        /// element and written as text otherwise.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Other")]
        [Description("Specify other fields if needed. Only string and number values can be used")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }

        /// <summary>
        /// Execute casts the value to CallManagerSession. A value of another type raises
        /// InvalidCastException inside the try block and is handled like any other failure. A null
        /// value reaches Invoke and fails there, after the request has been built.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Cisco Call Manager Connection. The Output from Connect To Cisco Call Manager activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }  // So that other Argument types can be cast

        /// <summary>
        /// Set true only for an HTTP OK reply and false for any other status. When an exception is
        /// caught, Execute never assigns it.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the status of the operation. 'True' if succeeded, otherwise 'False'")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Seeds defaults that Execute sends whenever they stay non-blank: template, common phone
        /// config, presence group, security profile and class. It also creates an empty collection
        /// so Execute can enumerate parametersCollection without a null check.
        /// </summary>
        public AddPhone()
        {
            // Initialize parameters
            this.PhoneTemplateName = "Standard ARA 186";
            this.CommonPhoneConfigName = "Standard Common Phone Profile";
            this.PresenceGroupName = "Standard presence group";
            this.SecurityProfileName = "Cisco ATA 186 – Standard SCCP Non-Secure Profile";
            this.ClassID = "Phone";
            this.parametersCollection = new ObservableCollection<NameValuePair>();

            // Misc
            this.ShowXML = new InArgument<string>(TrueFalse.False.ToString());
        }

        /// <summary>
        /// Builds the request in schema order: the phone fields, then the optional lines block,
        /// then the extra pairs. It invokes the session once and maps the status code to Output.
        /// All failures after the Enabled check, including its own validation throws, land in the
        /// single catch at the end.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Any value other than the exact YesNo.Yes text skips the whole activity. Nothing is
            // sent, nothing is tracked and Output is left unassigned.
            if (this.Enabled == YesNo.Yes.ToString())
            {

                try
                {
                    // A direct cast rather than as, so a wrong argument type fails at once instead
                    // of producing a null session.
                    var callManagerSession = (CallManagerSession)this.Connection.Get(context);

                    // Make the addPhone call
                    var addPhone = new XElement(CallManagerSession.ns + "addPhone");

                    // Main parameters
                    var phone = new XElement("phone",
                        new XElement("name",
                            this.PhoneName.Get(context)
                            ));

                    // Each optional field follows the same pattern: Get is called once for the
                    // check and once for the value, and the element is added only for non-blank
                    // text. The order of these blocks sets the order of the children under phone.
                    if (!string.IsNullOrWhiteSpace(this.PhoneDescription.Get(context)))
                    {
                        phone.Add(new XElement("description", this.PhoneDescription.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.Product.Get(context)))
                    {
                        phone.Add(new XElement("product", this.Product.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.Protocol.Get(context)))
                    {
                        phone.Add(new XElement("protocol", this.Protocol.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.ProtocolSide.Get(context)))
                    {
                        phone.Add(new XElement("protocolSide", this.ProtocolSide.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.DevicePoolName.Get(context)))
                    {
                        phone.Add(new XElement("devicePoolName", this.DevicePoolName.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.ClassID.Get(context)))
                    {
                        phone.Add(new XElement("class", this.ClassID.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.PhoneTemplateName.Get(context)))
                    {
                        phone.Add(new XElement("phoneTemplateName", this.PhoneTemplateName.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.CommonPhoneConfigName.Get(context)))
                    {
                        phone.Add(new XElement("commonPhoneConfigName", this.CommonPhoneConfigName.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.DefaultProfileName.Get(context)))
                    {
                        phone.Add(new XElement("defaultProfileName", this.DefaultProfileName.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.LocationName.Get(context)))
                    {
                        phone.Add(new XElement("locationName", this.LocationName.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.DeviceMobilityMode.Get(context)))
                    {
                        phone.Add(new XElement("deviceMobilityMode", this.DeviceMobilityMode.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.UseTrustedRelayPoint.Get(context)))
                    {
                        phone.Add(new XElement("useTrustedRelayPoint", this.UseTrustedRelayPoint.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.AlwaysUsePrimeLine.Get(context)))
                    {
                        phone.Add(new XElement("alwaysUsePrimeLine", this.AlwaysUsePrimeLine.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.AlwaysUsePrimeLineForVoiceMessage.Get(context)))
                    {
                        phone.Add(new XElement("alwaysUsePrimeLineForVoiceMessage", this.AlwaysUsePrimeLineForVoiceMessage.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.PresenceGroupName.Get(context)))
                    {
                        phone.Add(new XElement("presenceGroupName", this.PresenceGroupName.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.SecurityProfileName.Get(context)))
                    {
                        phone.Add(new XElement("securityProfileName", this.SecurityProfileName.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.SoftKeyTemplateName.Get(context)))
                    {
                        phone.Add(new XElement("softkeyTemplateName", this.SoftKeyTemplateName.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.CallingSearchSpaceName.Get(context)))
                    {
                        phone.Add(new XElement("callingSearchSpaceName", this.CallingSearchSpaceName.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.SubscribeCallingSearchSpaceName.Get(context)))
                    {
                        phone.Add(new XElement("subscribeCallingSearchSpaceName", this.SubscribeCallingSearchSpaceName.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.OwnerUsername.Get(context)))
                    {
                        phone.Add(new XElement("ownerUserName", this.OwnerUsername.Get(context)));
                    }

                    // Only the service name is taken from the arguments, and it is reused as the
                    // service name as well, so one argument yields a single complete service
                    // entry.
                    if (!string.IsNullOrWhiteSpace(this.TelecasterServiceName.Get(context)))
                    {
                        var services = new XElement("services");
                        var service = new XElement("service");
                        service.Add(new XElement("telecasterServiceName", this.TelecasterServiceName.Get(context)));
                        service.Add(new XElement("name", this.TelecasterServiceName.Get(context)));
                        services.Add(service);
                        phone.Add(services);
                    }

                    // The line skeleton is always built, but it reaches the request only if all
                    // three flags below stay true; otherwise everything built here is discarded.
                    var lines = new XElement("lines");
                    var line = new XElement("line");
                    var callInfoDisplay = new XElement("callInfoDisplay");
                    // These four elements are created before their null checks. A null argument
                    // makes an empty element here, but that element is never attached.
                    var callerNameXML = new XElement("callerName", this.LineCallerName.Get(context));
                    var callerNumberXML = new XElement("callerNumber", this.LineCallNumber.Get(context));
                    var redirectedNumberXML = new XElement("redirectedNumber", this.LineRedirectedNumber.Get(context));
                    var dialedNumberXML = new XElement("dialedNumber", this.LineDialedNumber.Get(context));

                  // A null test rather than a blank test: a caller-name value of empty text still
                  // adds the element, while an unset argument leaves it out of callInfoDisplay.
                  if (this.LineCallerName.Get(context) != null)
                    {
                        callInfoDisplay.Add(callerNameXML);
                    }

                    if (this.LineCallNumber.Get(context) != null)
                    {
                        callInfoDisplay.Add(callerNumberXML);
                    }

                    if (this.LineRedirectedNumber.Get(context) != null)
                    {
                        callInfoDisplay.Add(redirectedNumberXML);
                    }

                    if (this.LineDialedNumber.Get(context) != null)
                    {
                        callInfoDisplay.Add(dialedNumberXML);
                    }

                    var dirn = new XElement("dirn");
                    if (!string.IsNullOrWhiteSpace(this.LineDirnUUID.Get(context)))
                    {
                        // Braces are added around the value, so the argument must hold the bare
                        // identifier.
                        dirn.Add(new XAttribute("uuid", "{" + this.LineDirnUUID.Get(context) + "}"));
                    }
                    // All three start true, and each is cleared by a missing piece: optionalFlag
                    // by a blank pattern, primaryFlag by a blank partition and indexFlag by an
                    // unusable index. Lines are added only when none were cleared.
                    var optionalFlag = true;
                    var primaryFlag = true;
                    var indexFlag = true;
                    if (!string.IsNullOrWhiteSpace(this.LinePattern.Get(context)))
                    {
                        var pattern = new XElement("pattern", this.LinePattern.Get(context));
                        dirn.Add(pattern);
                    }
                    else
                    {
                        optionalFlag = false;
                    }

                    if (!string.IsNullOrWhiteSpace(this.LinePartitionName.Get(context)))
                    {
                        var routePartitionName = new XElement("routePartitionName", this.LinePartitionName.Get(context));
                        if (!string.IsNullOrWhiteSpace(this.LinePartitionNameUUID.Get(context)))
                        {
                            routePartitionName.Add(new XAttribute("uuid", "{" + this.LinePartitionNameUUID.Get(context) + "}"));
                        }
                        dirn.Add(routePartitionName);
                    }
                    else
                    {
                        primaryFlag = false;
                    }

                    // The comparison on int? is false for null, but the explicit null test keeps
                    // the intent visible. For example, 0 is written as index 0, while -1 clears
                    // indexFlag.
                    if (this.LineIndex.Get(context) != null && (this.LineIndex.Get(context) >= 0))
                    {
                        line.Add(new XElement("index", this.LineIndex.Get(context)));
                    }
                    else
                    {
                        indexFlag = false;
                    }

                    if (!string.IsNullOrWhiteSpace(this.LineLabel.Get(context)))
                    {
                        line.Add(new XElement("label", this.LineLabel.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.LineDisplay.Get(context)))
                    {
                        line.Add(new XElement("display", this.LineDisplay.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.LineDisplayAscii.Get(context)))
                    {
                        line.Add(new XElement("displayAscii", this.LineDisplayAscii.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.LineEl64Mask.Get(context)))
                    {
                        line.Add(new XElement("e164Mask", this.LineEl64Mask.Get(context)));
                    }

                    // The throw condition checks LineIndex only for null, not for a negative
                    // value. Index -1 with pattern and partition set and no max still throws, even
                    // though the lines block would be dropped.
                    if (this.LineMaxNumCalls.Get(context) != null)
                    {
                        line.Add(new XElement("maxNumCalls", this.LineMaxNumCalls.Get(context)));
                    }
                    else if (this.LineIndex.Get(context) != null && !string.IsNullOrWhiteSpace(this.LinePattern.Get(context)) && !string.IsNullOrWhiteSpace(this.LinePartitionName.Get(context)))
                    {
                        // Thrown inside the try block, so it is not surfaced directly: the catch
                        // below records it and rethrows only when StopOnError is Yes.
                        throw new Exception("Max Number of calls argument is required when line index, pattern and route partition are set");
                    }

                    if (this.LineBusyTrigger.Get(context) != null)
                    {
                        line.Add(new XElement("busyTrigger", this.LineBusyTrigger.Get(context)));
                    }
                    else if (this.LineIndex.Get(context) != null && !string.IsNullOrWhiteSpace(this.LinePattern.Get(context)) && !string.IsNullOrWhiteSpace(this.LinePartitionName.Get(context)))
                    {
                        // Handled the same way as the max-calls check above, so with StopOnError
                        // set to No a missing busy trigger ends the run without sending anything,
                        // and Output stays unset.
                        throw new Exception("Busy trigger argument is required when line index, pattern and route partition are set");
                    }

                    // Coded this way for easier correlation with the API schema
                    line.Add(dirn);
                    // The dirn element goes in before callInfoDisplay and after the simple line
                    // fields. Reordering these Add calls changes the order of children in the XML
                    // sent.
                    line.Add(callInfoDisplay);
                    lines.Add(line);
                    // Index, pattern and partition must all be present for the line to be sent.
                    // Label, display, mask and call info alone never produce a lines element.
                    if ((primaryFlag)
                        && (indexFlag)
                        && (optionalFlag))
                    {
                        phone.Add(lines);
                    }

                    // Additional parameters from the collection
                    foreach (NameValuePair ParameterEntry in this.OverwriteAttribute(context, this.parametersCollection))
                    {
                        try
                        {
                            // For example, a value of <x>1</x> becomes a nested x element, while 5
                            // fails to parse and falls through to the catch below, which writes it
                            // as plain text.
                            XElement pe = XElement.Parse(ParameterEntry.Value);
                            phone.Add(new XElement(ParameterEntry.Name, pe));
                        }
                        catch (Exception)
                        {
                            // If Name is not a valid XML name, this constructor throws as well.
                            // That exception escapes the inner try and reaches the outer handler.
                            phone.Add(new XElement(ParameterEntry.Name, ParameterEntry.Value));
                        }
                    }

                    // The phone element is attached only after all of its children exist, so the
                    // tracked XML and the posted request are complete.
                    addPhone.Add(phone);

                    // Tracks the full addPhone element, with its namespace, before sending, so the
                    // request is recorded even if Invoke later fails.
                    if (ShowXML.Get(context) == TrueFalse.True.ToString())
                    {
                        this.TrackData("XML Result", addPhone.ToString(), context);
                    }

                    // Invoke returns a pair whose Key is the HTTP status and whose Value is
                    // tracked as the response text.
                    var result = callManagerSession.Invoke(CallManagerSession.InvokeMethod.POST, addPhone);

                    // Only exactly HTTP OK counts as success; every other status code, including
                    // other 2xx codes, sets Output to false.
                    if (result.Key == HttpStatusCode.OK)
                    {
                        // Tracking the response is optional here, but Output is set either way, so
                        // downstream activities can branch on it without relying on tracked data.
                        if (this.TrackOutputs == YesNo.Yes.ToString())
                        {
                            this.TrackData("", "Phone added successfully", context);
                            this.TrackData("Response", result.Value, context);
                        }
                        this.Output.Set(context, true);
                    }
                    else
                    {
                        if (this.TrackOutputs == YesNo.Yes.ToString())
                        {
                            this.TrackData("", "Add phone failed", context);
                            this.TrackData("Status Code", result.Key.ToString(), context);
                            this.TrackData("Response", result.Value, context);
                        }
                        this.Output.Set(context, false);
                    }
                }
                catch (Exception ex)
                {
                    // The message carries the exception text and, when present, the full text of
                    // the inner exception, so validation errors and connection failures both
                    // appear in the tracked log.
                    var ErrorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        ErrorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", ErrorMessage, context);

                    // The rethrown exception carries only the composed message. The original
                    // exception is not attached as its inner exception, so its type and stack
                    // trace are not passed on to the caller.
                    if (this.StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(ErrorMessage);
                    }
                }
            }
        }

    }
}

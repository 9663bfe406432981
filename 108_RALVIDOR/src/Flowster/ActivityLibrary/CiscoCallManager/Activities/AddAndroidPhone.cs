/*
 * Builds a Cisco Call Manager addPhone XML request from the activity's arguments, sends it through
 * a CallManagerSession taken from the Connection argument, and writes the result to Output. The
 * constructor pre-fills defaults for an Android dual-mode phone. Execute then adds one child
 * element per non-blank optional argument, several fixed values through the private Append
 * helpers, and finally the free-form name/value pairs. An HTTP 200 reply that contains a return
 * element sets Output to the response's text. Any other reply sets Output to an empty string. An
 * exception is tracked and either rethrown or swallowed, depending on StopOnError.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Xml;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
using System.Activities.Presentation.PropertyEditing;
using System.Xml.Linq;
using System.Collections.ObjectModel;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    /// <summary>
    /// Adds Android Phone
    /// </summary>
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Android Phone")]
    [CustomDescription("Adds the specified Android Phone")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddAndroidPhoneDesigner))]
    public sealed class AddAndroidPhone : RALVIDORActivityBase
    {
        /// <summary>
        /// The class constructor
        /// </summary>
        public AddAndroidPhone()
            : base()
        {
            // Fills the UserLocale editor's choice list on every construction; "English United
            // States" matches the default assigned to UserLocale below.
            DynamicValuesEditor.LoadValues(new string[] { "English United States", "German Germany" });
            // Starts the "Other" collection empty rather than null, so the designer editor and
            // Execute both get a list to work with.
            parametersCollection = new ObservableCollection<NameValuePair>();
            // These string literals become literal InArgument<string> values through implicit
            // conversion, so a new activity sends them unless the designer changes them.
            PhoneTemplateName = "Standard Dual Mode for Android";
            CommonPhoneConfigName = "Standard Common Phone Profile";
            PresenceGroupName = "Standard Presence group";
            SecurityProfileName = "Cisco Dual Mode for Android - Standard SIP Non-Secure Profile";
            ClassID = "Phone";
            Product = "Cisco Dual Mode for Android";
            Protocol = "SIP";
            UserLocale = "English United States";
            // "Default" is the starting value for the three XStatusEditor-backed options here;
            // DeviceMobilityMode gets no starting value and is omitted from the request until set.
            AlwaysUsePrimeLine = "Default";
            UseTrustedRelayPoint = "Default";
            AlwaysUsePrimeLineForVoiceMessage = "Default";
            // IsTrusted is not sent under its own name; AppendIsTrusted writes it as
            // deviceTrustMode.
            IsTrusted = "Trusted";
        }

        #region Properties

        /// <summary>
        /// Gets or sets the PhoneName.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Enter the new phone's name. Only URL-friendly characters are allowed")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PhoneName { get; set; }

        /// <summary>
        /// Gets or sets the PhoneDescription.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Enter the new phone's description")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PhoneDescription { get; set; }

        /// <summary>
        /// Gets or sets the IsTrusted Device.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("IsTrusted Device")]
        [Description("'Trusted' if the device is trusted. If not -> 'Not Trusted'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> IsTrusted { get; set; }

        /// <summary>
        /// Gets or sets the DevicePoolName.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device Pool Name")]
        [Description("Enter the device pool name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DevicePoolName { get; set; }

        /// <summary>
        /// Gets or sets the Product.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Product ID")]
        [Description("Enter the product ID string")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Product { get; set; }

        /// <summary>
        /// Gets or sets the Protocol.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Protocol")]
        [Description("Enter the new phone's protocol")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Protocol { get; set; }

        /// <summary>
        /// Gets or sets the PhoneTemplateName.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Phone Template Name")]
        [Description("Enter the phone template name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PhoneTemplateName { get; set; }

        /// <summary>
        /// Gets or sets the CommonPhoneConfigName.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Common Phone Config Name")]
        [Description("Enter the common phone configuration name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CommonPhoneConfigName { get; set; }

        /// <summary>
        /// Gets or sets the DefaultProfileName.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Default Profile Name")]
        [Description("Enter the default profile name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DefaultProfileName { get; set; }

        /// <summary>
        /// Gets or sets the ProtocolSide.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Protocol Side")]
        [Description("Enter the new phone's protocol side")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ProtocolSide { get; set; }

        /// <summary>
        /// Gets or sets the ClassID.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Class ID")]
        [Description("Enter the new phone's class ID string")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClassID { get; set; }

        /// <summary>
        /// Gets or sets the LocationName.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Location Name")]
        [Description("Enter the location name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationName { get; set; }

        /// <summary>
        /// Gets or sets the DeviceMobilityMode.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device Mobility Mode")]
        [Description("Enter the device mobility mode")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XStatusEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> DeviceMobilityMode { get; set; }

        /// <summary>
        /// Gets or sets the UseTrustedRelayPoint.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Use Trusted Relay Point")]
        [Description("Specify the trusted relay point option")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XStatusEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> UseTrustedRelayPoint { get; set; }

        /// <summary>
        /// Gets or sets the AlwaysUsePrimeLine.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Always Use Prime Line")]
        [Description("Specify the always use prime line option")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XStatusEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> AlwaysUsePrimeLine { get; set; }

        /// <summary>
        /// Gets or sets the AlwaysUsePrimeLineForVoiceMessage.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Always Use Prime Line For Voice Message")]
        [Description("Specify the always use prime line for voice message option")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XStatusEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> AlwaysUsePrimeLineForVoiceMessage { get; set; }

        /// <summary>
        /// Gets or sets the PresenceGroupName.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Presence Group Name")]
        [Description("Specify the presence group name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PresenceGroupName { get; set; }

        /// <summary>
        /// Gets or sets the SecurityProfileName.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Security Profile Name")]
        [Description("Specify the security profile name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SecurityProfileName { get; set; }

        /// <summary>
        /// Gets or sets the UserLocale.
        /// </summary>
        [DefaultValue("English United States")]
        [Category("Parameters")]
        [DisplayName("UserLocale")]
        [Description("Choose the device profile's UserLocale. Default Value is 'English United States'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(DynamicValuesEditor), typeof(PropertyValueEditor))]
        public string UserLocale { get; set; }

        /// <summary>
        /// Gets or sets the parametersCollection.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Other")]
        [Description("Specify other fields if needed. Only string and number values can be used")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }
        #endregion

        #region Connection and Output
        /// <summary>
        /// Must hold the CallManagerSession produced by the connect activity; Execute casts it, so
        /// a value of another type fails inside the try and goes through the error path.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Cisco Call Manager Connection. The Output from Connect To Cisco Call Manager activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// Holds the response text on success, or an empty string when the server answers without a
        /// return element or with a non-200 status; it is left unset when the activity is disabled
        /// or an exception is swallowed.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the UUID of the added phone. Empty if failed")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }
        #endregion

        #region Execute
        /// <summary>
        /// Executes the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity returns before anything is read or sent, and Output is not
            // assigned.
            if (Enabled == YesNo.No.ToString())
            {
                return;
            }

            // Every failure below, including the cast, XML building, the call and response
            // parsing, is handled by the single catch at the end.
            try
            {
                // A null connection gives a null session, which fails at Invoke and is reported
                // through the catch.
                CallManagerSession ccmSession = Connection.Get<CallManagerSession>(context);

                // Only this root element is placed in the session's namespace; the phone element
                // and all its children are created without one.
                XElement xmlData = new XElement(CallManagerSession.ns + "addPhone");

                // The name is added unconditionally, even when blank, because it is the required
                // argument.
                XElement phoneElementData = new XElement(
                    "phone",
                    new XElement("name", PhoneName.Get(context)));
                                
                // Each optional argument follows the same pattern: null, empty or whitespace-only
                // values are left out of the request entirely. Each non-blank value is read twice
                // from the context.
                if(!string.IsNullOrWhiteSpace(PhoneDescription.Get(context)))
                    phoneElementData.Add(new XElement("description", PhoneDescription.Get(context)));

                if (!string.IsNullOrWhiteSpace(Product.Get(context)))
                    phoneElementData.Add(new XElement("product", Product.Get(context)));

                if (!string.IsNullOrWhiteSpace(Protocol.Get(context)))
                    phoneElementData.Add(new XElement("protocol", Protocol.Get(context)));

                if (!string.IsNullOrWhiteSpace(ProtocolSide.Get(context)))
                    phoneElementData.Add(new XElement("protocolSide", ProtocolSide.Get(context)));

                if (!string.IsNullOrWhiteSpace(DevicePoolName.Get(context)))
                    phoneElementData.Add(new XElement("devicePoolName", DevicePoolName.Get(context)));

                // ClassID is sent under the element name "class".
                if (!string.IsNullOrWhiteSpace(ClassID.Get(context)))
                    phoneElementData.Add(new XElement("class", ClassID.Get(context)));

                if (!string.IsNullOrWhiteSpace(PhoneTemplateName.Get(context)))
                    phoneElementData.Add(new XElement("phoneTemplateName", PhoneTemplateName.Get(context)));

                if (!string.IsNullOrWhiteSpace(CommonPhoneConfigName.Get(context)))
                    phoneElementData.Add(new XElement("commonPhoneConfigName", CommonPhoneConfigName.Get(context)));

                if (!string.IsNullOrWhiteSpace(DefaultProfileName.Get(context)))
                    phoneElementData.Add(new XElement("defaultProfileName", DefaultProfileName.Get(context)));

                if (!string.IsNullOrWhiteSpace(LocationName.Get(context)))
                    phoneElementData.Add(new XElement("locationName", LocationName.Get(context)));

                if (!string.IsNullOrWhiteSpace(DeviceMobilityMode.Get(context)))
                    phoneElementData.Add(new XElement("deviceMobilityMode", DeviceMobilityMode.Get(context)));

                if (!string.IsNullOrWhiteSpace(UseTrustedRelayPoint.Get(context)))
                    phoneElementData.Add(new XElement("useTrustedRelayPoint", UseTrustedRelayPoint.Get(context)));

                if (!string.IsNullOrWhiteSpace(AlwaysUsePrimeLine.Get(context)))
                    phoneElementData.Add(new XElement("alwaysUsePrimeLine", AlwaysUsePrimeLine.Get(context)));

                if (!string.IsNullOrWhiteSpace(AlwaysUsePrimeLineForVoiceMessage.Get(context)))
                    phoneElementData.Add(new XElement("alwaysUsePrimeLineForVoiceMessage", AlwaysUsePrimeLineForVoiceMessage.Get(context)));

                if (!string.IsNullOrWhiteSpace(PresenceGroupName.Get(context)))
                    phoneElementData.Add(new XElement("presenceGroupName", PresenceGroupName.Get(context)));

                if (!string.IsNullOrWhiteSpace(SecurityProfileName.Get(context)))
                    phoneElementData.Add(new XElement("securityProfileName", SecurityProfileName.Get(context)));

                // The fixed elements follow the optional ones in this order, and the request keeps
                // that order. Only UserLocale and IsTrusted can be skipped; the others are always
                // added with hard-coded values.
                AppendNetworkHoldMohAudioSourceId(phoneElementData);
                AppendUserHoldMohAudioSourceId(phoneElementData);
                AppendUserLocale(phoneElementData);
                AppendBuiltInBridgeStatus(phoneElementData);
                AppendCtiControlFlag(phoneElementData);
                AppendPacketCaptureMode(phoneElementData);
                AppendKeyOrder(phoneElementData);
                AppendKeySize(phoneElementData);
                AppendIsTrusted(context, phoneElementData);
                AppendSipProfile(phoneElementData);

                    // The custom pairs are added last. A pair whose name matches an element
                    // already added produces a second element with that name rather than replacing
                    // the first.
                    foreach (NameValuePair nameValue in base.OverwriteAttribute(context, parametersCollection))
                    {
                        try
                        {
                            // A value that parses as XML is nested as a child element; for
                            // example, Name "x" with Value "<a>1</a>" gives <x><a>1</a></x>.
                            XElement parsedValue = XElement.Parse(nameValue.Value);
                            phoneElementData.Add(new XElement(nameValue.Name, parsedValue));
                        }
                        catch (Exception)
                        {
                            // A value that does not parse, such as "5", is stored as plain text:
                            // <x>5</x>. A null value also lands here and gives an empty element. A
                            // pair name that is not a valid XML name throws again here and escapes
                            // to the outer catch.
                            phoneElementData.Add(new XElement(nameValue.Name, nameValue.Value));
                        }
                    }

                xmlData.Add(phoneElementData);


                // The request is tracked before sending, so it is recorded even when the call
                // fails.
                if (TrackOutputs == YesNo.Yes.ToString())
                {
                    TrackData("RequestXml: ", xmlData.ToString(), context);
                }

                // The result pairs the HTTP status (Key) with the response body text (Value).
                var responseData = ccmSession.Invoke(CallManagerSession.InvokeMethod.POST, xmlData);

                // Only status 200 counts as success; any other status, including other 2xx codes,
                // takes the failure branch below.
                if (responseData.Key == System.Net.HttpStatusCode.OK)
                {
                    XmlDocument xmlResult = new XmlDocument();
                    // With no resolver, the loader does not fetch external DTDs or entities that
                    // the response may reference.
                    xmlResult.XmlResolver = null;
                    // A body that is not well-formed XML throws XmlException here, which is
                    // handled by the outer catch.
                    xmlResult.LoadXml(responseData.Value);

                    // The XmlNodeList indexer returns null when nothing matched, so this only
                    // checks for at least one element whose qualified name is exactly "return". A
                    // prefixed name such as "ns:return" would not match.
                    if (xmlResult.GetElementsByTagName("return")[0] != null)
                    {
                        if (TrackOutputs == YesNo.Yes.ToString())
                        {
                            TrackData("", "Phone successfully added", context);
                            // InnerText of the whole document joins all of its text nodes, not
                            // only those of the return element.
                            TrackData("Phone - ", (" UUID: " + xmlResult.InnerText), context);
                        }
                        // The value stored in Output is that same whole-document text.
                        Output.Set(context, xmlResult.InnerText);
                    }
                    else
                    {
                        if (TrackOutputs == YesNo.Yes.ToString())
                        {
                            TrackData("", "Phone could not be added", context);
                            TrackData("Response", responseData.Value, context);
                        }
                        // A 200 reply without a return element is treated as a failure, but no
                        // exception is raised.
                        Output.Set(context, "");
                    }
                }
                else
                {
                    // For non-200 replies the status code and raw body are tracked only when
                    // TrackOutputs is Yes; otherwise the failure shows only as an empty Output.
                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        TrackData("", "Add Phone failed", context);
                        TrackData("Status Code", responseData.Key.ToString(), context);
                        TrackData("Response", responseData.Value, context);
                    }
                    Output.Set(context, "");
                }
            }
            catch (Exception ex)
            {
                // The message includes the full ToString of the inner exception, with its stack
                // trace, when one exists.
                string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }
                // The error is tracked whatever the TrackOutputs setting is.
                TrackData("", message, context);
                if (StopOnError == YesNo.Yes.ToString())
                {
                    // The rethrown exception carries only the message text; the original exception
                    // object is not attached as its inner exception.
                    throw new Exception(message);
                }
                // return if StopOnError is false
                return;
            }
        }

        /// <summary>
        /// Always sends a keySize of 2048 as a string; no argument can change it.
        /// </summary>
        private void AppendKeySize(XElement xmlData)
        {
            xmlData.Add(new XElement("keySize", "2048"));
        }

        /// <summary>
        /// Always sends a keyOrder of "RSA Only".
        /// </summary>
        private void AppendKeyOrder(XElement xmlData)
        {
            xmlData.Add(new XElement("keyOrder", "RSA Only"));
        }

        /// <summary>
        /// Writes IsTrusted as deviceTrustMode and skips it when blank. Its constructor default is
        /// "Trusted".
        /// </summary>
        private void AppendIsTrusted(NativeActivityContext context, XElement xmlData)
        {
            if (!string.IsNullOrWhiteSpace(IsTrusted.Get(context)))
                xmlData.Add(new XElement("deviceTrustMode", IsTrusted.Get(context)));
        }

        /// <summary>
        /// Always sends a packetCaptureMode of "None".
        /// </summary>
        private void AppendPacketCaptureMode(XElement xmlData)
        {
            xmlData.Add(new XElement("packetCaptureMode", "None"));
        }

        /// <summary>
        /// Always sends the fixed SIP profile name; no activity property overrides it, apart from a
        /// custom pair, which would add a second element.
        /// </summary>
        private void AppendSipProfile(XElement xmlData)
        {
            xmlData.Add(new XElement("sipProfileName", "Standard SIP Profile for Mobile Device"));
        }

        /// <summary>
        /// Always sends a builtInBridgeStatus of "Default".
        /// </summary>
        private void AppendBuiltInBridgeStatus(XElement xmlData)
        {
            xmlData.Add(new XElement("builtInBridgeStatus", "Default"));
        }

        /// <summary>
        /// Always sends allowCtiControlFlag as the text "true".
        /// </summary>
        private void AppendCtiControlFlag(XElement xmlData)
        {
            xmlData.Add(new XElement("allowCtiControlFlag", "true"));
        }

        private void AppendDeviceMobilityMode(XElement xmlData)
        {
            xmlData.Add(new XElement("deviceMobilityMode", "Default"));
        }

        /// <summary>
        /// Always sends a networkHoldMohAudioSourceId of "1".
        /// </summary>
        private void AppendNetworkHoldMohAudioSourceId(XElement xmlData)
        {
            xmlData.Add(new XElement("networkHoldMohAudioSourceId", "1"));
        }

        /// <summary>
        /// Always sends a userHoldMohAudioSourceId of "1".
        /// </summary>
        private void AppendUserHoldMohAudioSourceId(XElement xmlData)
        {
            xmlData.Add(new XElement("userHoldMohAudioSourceId", "1"));

        }

        /// <summary>
        /// UserLocale is a plain string rather than an argument, so it is read directly. Null or
        /// empty values are skipped, but a whitespace-only value is still sent, unlike the
        /// IsNullOrWhiteSpace checks used elsewhere.
        /// </summary>
        private void AppendUserLocale(XElement requestXML)
        {
            if (!string.IsNullOrEmpty(UserLocale))
                requestXML.Add(new XElement("userLocale", UserLocale));
        }

        #endregion
    }
}

/*
 * Builds and sends a request that creates a phone through a Cisco Call Manager session, as a
 * workflow activity. The constructor seeds default argument values. When the activity is enabled,
 * Execute reads each argument from the context and builds an addPhone root holding one phone
 * element. It adds an element for each non-blank optional argument, then fixed settings from the
 * private Append helpers, then the user's extra name/value pairs. It posts the request through the
 * session passed in Connection and sets Output to the response text, or to empty when the call
 * fails. Exceptions are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    /// <summary>
    /// Designer-facing activity. Every InArgument below is read in Execute, and each has its own
    /// mapping to an element name in the phone XML. UserLocale is a plain string property, not a
    /// workflow argument, so it is fixed at design time and cannot be bound to a variable.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Apple iPhone")]
    [CustomDescription("Adds the specified iPhone")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddIphoneDesigner))]
    public sealed class AddiPhone : RALVIDORActivityBase
    {
        /// <summary>
        /// Seeds the defaults a new instance shows in the designer. String literals assigned to
        /// InArgument&lt;string&gt; properties become literal arguments through the implicit
        /// conversion, so they can later be replaced by expressions.
        /// </summary>
        public AddiPhone()
        {
            DynamicValuesEditor.LoadValues(new[] { "English United States", "German Germany" });
            // Created here so that parametersCollection is non-empty-safe: Execute can enumerate
            // it without a null check even when the user never opens the Other editor.
            this.parametersCollection = new ObservableCollection<NameValuePair>();
            PhoneTemplateName = "Standard Dual Mode for iPhone";
            CommonPhoneConfigName = "Standard Common Phone Profile";
            PresenceGroupName = "Standard Presence group";
            SecurityProfileName = "Cisco Dual Mode for iPhone - Standard SIP Non-Secure Profile";
            // ClassID is written out under the element name "class", not "classID".
            ClassID = "Phone";
            Product = "Cisco Dual Mode for iPhone";
            Protocol = "SIP";
            // Matches the DefaultValue attribute on UserLocale, so a freshly dropped activity and
            // the designer default agree.
            UserLocale = "English United States";
            AlwaysUsePrimeLine = "Default";
            UseTrustedRelayPoint = "Default";
            AlwaysUsePrimeLineForVoiceMessage = "Default";
            // Sent as the deviceTrustMode element by AppendIsTrusted. The property description
            // names the other accepted value, 'Not Trusted'.
            IsTrusted = "Trusted";
        }

        #region Parameters
        /// <summary>Phone Name parameter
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

        /// <summary>Phone Description parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Enter the new phone's description")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PhoneDescription { get; set; }

        /// <summary>Device Pool Name parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device Pool Name")]
        [Description("Enter the device pool name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DevicePoolName { get; set; }

        /// <summary>IsTrusted parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("IsTrusted Device")]
        [Description("'Trusted' if the device is trusted. If not -> 'Not Trusted'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> IsTrusted { get; set; }

        /// <summary>Product parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Product ID")]
        [Description("Enter the product ID string")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Product { get; set; }

        /// <summary>Protocol parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Protocol")]
        [Description("Enter the new phone's protocol")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Protocol { get; set; }

        /// <summary>Phone Template Name parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Phone Template Name")]
        [Description("Enter the phone template name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PhoneTemplateName { get; set; }

        /// <summary>Common Phone Config Name parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Common Phone Config Name")]
        [Description("Enter the common phone configuration name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CommonPhoneConfigName { get; set; }

        /// <summary>Default Profile Name parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Default Profile Name")]
        [Description("Enter the default profile name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DefaultProfileName { get; set; }

        /// <summary>Protocol Side parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Protocol Side")]
        [Description("Enter the new phone's protocol side")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ProtocolSide { get; set; }

        /// <summary>Class ID parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Class ID")]
        [Description("Enter the new phone's class ID string")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClassID { get; set; }

        /// <summary>Location Name parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Location Name")]
        [Description("Enter the location name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationName { get; set; }

        /// <summary>Device Mobility Mode parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device Mobility Mode")]
        [Description("Enter the device mobility mode")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XStatusEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> DeviceMobilityMode { get; set; }

        /// <summary>Use Trusted Relay Point parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Use Trusted Relay Point")]
        [Description("Specify the trusted relay point option")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XStatusEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> UseTrustedRelayPoint { get; set; }

        /// <summary>Always Use Prime Line parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Always Use Prime Line")]
        [Description("Specify the always use prime line option")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XStatusEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> AlwaysUsePrimeLine { get; set; }

        /// <summary>Always Use Prime Line For Voice Message parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Always Use Prime Line For Voice Message")]
        [Description("Specify the always use prime line for voice message option")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XStatusEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> AlwaysUsePrimeLineForVoiceMessage { get; set; }

        /// <summary>Presence Group Name parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Presence Group Name")]
        [Description("Specify the presence group name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PresenceGroupName { get; set; }

        /// <summary>Security Profile Name parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Security Profile Name")]
        [Description("Specify the security profile name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SecurityProfileName { get; set; }

        /// <summary>UserLocale parameter
        /// </summary>
        [DefaultValue("English United States")]
        [Category("Parameters")]
        [DisplayName("UserLocale")]
        [Description("Choose the device profile's UserLocale. Default Value is 'English United States'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(DynamicValuesEditor), typeof(PropertyValueEditor))]
        public string UserLocale { get; set; }

        /// <summary>Other parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Other")]
        [Description("Specify other fields if needed. Only string and number values can be used")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }

        /// <summary>Connection parameter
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
        #endregion

        #region Outputs
        /// <summary>Output parameter. Outputs the UUID of the added phone. Empty if failed.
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

        /// <summary>Executes the AddiPhone activity.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the name "Yes". For any other value the method
            // returns without building a request and without setting Output.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // A single try covers the cast, XML building, the call and the response parsing.
                // Any failure there ends in the error-tracking catch below, not in the Output.Set
                // calls.
                try
                {
                    // If Connection holds something other than a CallManagerSession, the cast
                    // throws InvalidCastException. A null connection passes the cast and fails
                    // later at session.Invoke. Both cases reach the outer catch.
                    CallManagerSession session = (CallManagerSession)Connection.Get(context);
                    // Only the root element is placed in the session's namespace. The phone
                    // element and its children are created with unqualified names.
                    XElement xmlDataDom = new XElement(CallManagerSession.ns + "addPhone");
                    // Name is always emitted, even when blank. A null PhoneName gives an empty
                    // name element, because XElement ignores null content.
                    XElement xmlData = new XElement("phone",
                        new XElement("name", PhoneName.Get(context)));

                    // Each optional argument follows the same rule: its element is added only when
                    // the value is not null, empty or whitespace. The element order in the request
                    // follows the order of these checks. For example, a description of "  " is
                    // skipped entirely.
                    if (!string.IsNullOrWhiteSpace(PhoneDescription.Get(context)))
                    {
                        xmlData.Add(new XElement("description", PhoneDescription.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(Product.Get(context)))
                    {
                        xmlData.Add(new XElement("product", Product.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(Protocol.Get(context)))
                    {
                        xmlData.Add(new XElement("protocol", Protocol.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(ProtocolSide.Get(context)))
                    {
                        xmlData.Add(new XElement("protocolSide", ProtocolSide.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(DevicePoolName.Get(context)))
                    {
                        xmlData.Add(new XElement("devicePoolName", DevicePoolName.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(ClassID.Get(context)))
                    {
                        xmlData.Add(new XElement("class", ClassID.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(PhoneTemplateName.Get(context)))
                    {
                        xmlData.Add(new XElement("phoneTemplateName", PhoneTemplateName.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(CommonPhoneConfigName.Get(context)))
                    {
                        xmlData.Add(new XElement("commonPhoneConfigName", CommonPhoneConfigName.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(DefaultProfileName.Get(context)))
                    {
                        xmlData.Add(new XElement("defaultProfileName", DefaultProfileName.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(LocationName.Get(context)))
                    {
                        xmlData.Add(new XElement("locationName", LocationName.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(DeviceMobilityMode.Get(context)))
                    {
                        xmlData.Add(new XElement("deviceMobilityMode", DeviceMobilityMode.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(UseTrustedRelayPoint.Get(context)))
                    {
                        xmlData.Add(new XElement("useTrustedRelayPoint", UseTrustedRelayPoint.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(AlwaysUsePrimeLine.Get(context)))
                    {
                        xmlData.Add(new XElement("alwaysUsePrimeLine", AlwaysUsePrimeLine.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(AlwaysUsePrimeLineForVoiceMessage.Get(context)))
                    {
                        xmlData.Add(new XElement("alwaysUsePrimeLineForVoiceMessage", AlwaysUsePrimeLineForVoiceMessage.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(PresenceGroupName.Get(context)))
                    {
                        xmlData.Add(new XElement("presenceGroupName", PresenceGroupName.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(SecurityProfileName.Get(context)))
                    {
                        xmlData.Add(new XElement("securityProfileName", SecurityProfileName.Get(context)));
                    }
                    
                    // The Append helpers from here through AppendSipProfile add their elements
                    // unconditionally, except for UserLocale and IsTrusted. So these fixed
                    // settings are always part of the request, whatever the arguments hold.
                    AppendNetworkHoldMohAudioSourceId(xmlData);

                    AppendUserHoldMohAudioSourceId(xmlData);

                    // UserLocale is checked with IsNullOrEmpty rather than IsNullOrWhiteSpace, so
                    // a whitespace-only locale is still sent.
                    AppendUserLocale(xmlData);

                    AppendBuiltInBridgeStatus(xmlData);

                    AppendCtiControlFlag(xmlData);

                    AppendPacketCaptureMode(xmlData);

                    AppendKeyOrder(xmlData);

                    AppendKeySize(xmlData);

                    // Takes the context because, unlike the fixed-value helpers, it reads a
                    // workflow argument.
                    AppendIsTrusted(context, xmlData);

                    AppendSipProfile(xmlData);

                    // Extra pairs are appended after every built-in element. A pair whose name
                    // matches an earlier element adds a second element with that name; it does not
                    // replace the first.
                    foreach (var parameter in base.OverwriteAttribute(context, parametersCollection))
                    {
                        // detect if data is XML
                        try
                        {
                            // A value that parses as a single XML element is nested as markup. For
                            // example, Name "lines" with Value "<line><index>1</index></line>"
                            // yields <lines><line>…</line></lines>.
                            var xml = XElement.Parse(parameter.Value);
                            xmlData.Add(new XElement(parameter.Name,xml));
                        }
                        catch (Exception)
                        {
                            // Values that do not parse, such as "100", become text content. A null
                            // value makes Parse throw and lands here as an empty element. A name
                            // that is not a valid XML name throws again here and escapes to the
                            // outer catch.
                            xmlData.Add(new XElement(parameter.Name,parameter.Value));
                        }
                    }
                    // The phone element is attached only after all of its children are in place.
                    // The root therefore holds exactly one phone element when it is tracked and
                    // sent.
                    xmlDataDom.Add(xmlData);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The full request XML, including every user-supplied value, is tracked
                        // only when TrackOutputs is Yes.
                        TrackData("RequestXml: ", xmlDataDom.ToString(), context);
                    }

                    // The result pairs the HTTP status code (Key) with the response body as a
                    // string (Value). Only an OK status is treated as a possible success.
                    var result = session.Invoke(CallManagerSession.InvokeMethod.POST, xmlDataDom);
                    if(result.Key == System.Net.HttpStatusCode.OK)
                    {
                        var retXmlData = new XmlDocument();
                        // A body that is not well-formed XML makes LoadXml throw, which sends
                        // control to the outer catch instead of the failure branches below.
                        retXmlData.LoadXml(result.Value);
                        // XmlNodeList returns null for an index past its end, so this test is true
                        // only when at least one element named "return" appears anywhere in the
                        // response.
                        if (retXmlData.GetElementsByTagName("return")[0] != null)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "Phone successfully added", context);
                                // InnerText here is read from the whole response document, so it
                                // concatenates every text node in the response, not only the text
                                // of the return element.
                                TrackData("Phone - ", string.Concat(" UUID: ", retXmlData.InnerText), context);
                            }

                            // On success, Output receives that same concatenated text that is
                            // tracked above.
                            Output.Set(context, retXmlData.InnerText);
                        }
                        else
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "Phone could not be added", context);
                                TrackData("Response", result.Value, context);
                            }

                            // A 200 response without a return element counts as a failure. Output
                            // is explicitly set to empty rather than left unset.
                            Output.Set(context, string.Empty);
                        }
                    }
                    else
                    {
                        // Any non-OK status is treated as a failure. When tracking is on, the
                        // status code and the raw body are both tracked for diagnosis.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Add Phone failed", context);
                            TrackData("Status Code", result.Key.ToString(), context);
                            TrackData("Response", result.Value, context);
                        }

                        Output.Set(context, string.Empty);
                    }
                }
                catch (Exception exc)
                {
                    // The message embeds the exception's Message in quotes. Only this text, not
                    // the original exception object, is carried forward.
                    string errorMessage = string.Concat("An error has occurred. The error is \"", exc.Message.ToString(), "\"");

                    // The inner exception's ToString includes its type and stack trace, so the
                    // appended detail can be long.
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        errorMessage = string.Concat(errorMessage, "\nAdditional error info: \"", exc.InnerException.ToString(), "\"");
                    }

                    // Unlike the other tracking calls, errors are tracked regardless of
                    // TrackOutputs.
                    TrackData("", errorMessage, context);

                    // When StopOnError is not Yes, the exception is swallowed and the workflow
                    // continues. In that case Output is left untouched by this run, so it is not
                    // set to empty.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Rethrows as a plain Exception that carries only the composed message.
                        // The original exception type and stack are not attached as an inner
                        // exception.
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Always sends a key size of "2048"; there is no argument that can change it.
        /// </summary>
        private void AppendKeySize(XElement xmlData)
        {
            xmlData.Add(new XElement("keySize", "2048"));
        }

        /// <summary>
        /// The deviceTrustMode element is omitted when IsTrusted is blank. Otherwise the string is
        /// passed through unchanged, with no check against the two documented values.
        /// </summary>
        private void AppendIsTrusted(NativeActivityContext context, XElement xmlData)
        {
            if (!string.IsNullOrWhiteSpace(IsTrusted.Get(context)))
            {
                xmlData.Add(new XElement("deviceTrustMode", IsTrusted.Get(context)));
            }
        }

        /// <summary>
        /// Always sends a key order of "RSA Only".
        /// </summary>
        private void AppendKeyOrder(XElement xmlData)
        {
            xmlData.Add(new XElement("keyOrder", "RSA Only"));
        }

        /// <summary>
        /// Always sends a packet capture mode of "None".
        /// </summary>
        private void AppendPacketCaptureMode(XElement xmlData)
        {
            xmlData.Add(new XElement("packetCaptureMode", "None"));
        }

        /// <summary>
        /// Always sends this SIP profile name. It is added after the user's extra pairs are read,
        /// but before they are appended, so a pair named sipProfileName produces a second element
        /// rather than an override.
        /// </summary>
        private void AppendSipProfile(XElement xmlData)
        {
            xmlData.Add(new XElement("sipProfileName", "Standard SIP Profile for Mobile Device"));
        }

        /// <summary>
        /// Always sends "Default" as the built-in bridge status.
        /// </summary>
        private void AppendBuiltInBridgeStatus(XElement xmlData)
        {
            xmlData.Add(new XElement("builtInBridgeStatus", "Default"));
        }

        /// <summary>
        /// The flag is sent as the text "true", not as a boolean type, because every element here
        /// carries string content.
        /// </summary>
        private void AppendCtiControlFlag(XElement xmlData)
        {
            xmlData.Add(new XElement("allowCtiControlFlag", "true"));
        }

        /// <summary>
        /// Network hold and user hold (next helper) both always send audio source id "1".
        /// </summary>
        private void AppendNetworkHoldMohAudioSourceId(XElement xmlData)
        {
            xmlData.Add(new XElement("networkHoldMohAudioSourceId", "1"));
        }

        private void AppendUserHoldMohAudioSourceId(XElement xmlData)
        {
            xmlData.Add(new XElement("userHoldMohAudioSourceId", "1"));
        }

        /// <summary>
        /// Parameter ignored if empty.
        /// </summary>
        private void AppendUserLocale(XElement requestXML)
        {
            // The null-or-empty check matters only when the property was cleared after
            // construction, since the constructor sets it to "English United States".
            if (!String.IsNullOrEmpty(this.UserLocale))
                requestXML.Add(new XElement("userLocale", UserLocale));
        }
    }
}

/*
 * Builds an addPhone request for a Cisco Call Manager session inside a workflow and reports the
 * new phone's identifier through an output argument. Execute reads each argument from the activity
 * context and adds the non-blank ones as children of a phone element. It then adds a set of fixed
 * settings through the Append helpers, followed by free-form name/value pairs. The finished
 * request is sent through the session held in the Connection argument. The HTTP status and the
 * presence of a return element decide whether Output gets text or an empty string. Any exception
 * along that path is logged through TrackData and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Net;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Markup;
using System.Collections.ObjectModel;
using System.Activities.Presentation;
using System.Collections.Generic;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;


using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    /// <summary>
    /// Workflow activity listed in the toolbox under the Cisco Call Manager path. Each
    /// string-valued property maps to one child element of the outgoing phone request, while
    /// Connection supplies the session and Output receives the result.
    /// </summary>
    [Designer(typeof(AddSoftphoneDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Softphone")]
    [CustomDescription("Adds the specified phone")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    public sealed class AddSoftphone : RALVIDORActivityBase
    {
        /// <summary>
        /// Seeds the designer with values for a Client Services Framework SIP softphone. String
        /// literals assigned to InArgument&lt;string&gt; properties become literal arguments
        /// through the implicit conversion, so a user can still replace them in the property grid.
        /// </summary>
        public AddSoftphone() : base()
        {
            // Passes the two locale names to DynamicValuesEditor, the editor attached to
            // UserLocale below. The default set on UserLocale further down is one of these two
            // strings.
            DynamicValuesEditor.LoadValues(new string[] { "English United States", "German Germany" });
            // Creates the list behind the Other property empty. Entries the user adds there are
            // appended to the request after the fixed settings.
            parametersCollection = new ObservableCollection<NameValuePair>();
            PhoneTemplateName = "Standard Client Services Framework";
            CommonPhoneConfigName = "Standard Common Phone Profile";
            PresenceGroupName = "Standard Presence group";
            SecurityProfileName = "Cisco Unified Client Services Framework - Standard SIP Non-Secure Profile";
            ClassID = "Phone";
            Product = "Cisco Unified Client Services Framework";
            Protocol = "SIP";
            UserLocale = "English United States";
            AlwaysUsePrimeLine = "Default";
            UseTrustedRelayPoint = "Default";
            AlwaysUsePrimeLineForVoiceMessage = "Default";
        }

        #region Arguments
        /// <summary>
        /// Along with Connection, this is the only required argument. Its value becomes the name
        /// element, which is always the first child of the phone element whatever else is set.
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
        [DisplayName("Device Pool Name")]
        [Description("Enter the device pool name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DevicePoolName { get; set; }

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
        [DisplayName("Default Profile Name")]
        [Description("Enter the default profile name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DefaultProfileName { get; set; }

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
        [DisplayName("Location Name")]
        [Description("Enter the location name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationName { get; set; }

        /// <summary>
        /// Unlike the combo-based arguments above, the four status-style options starting here use
        /// XStatusEditor in the property grid. Their values are still sent as plain text.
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
        [DisplayName("Presence Group Name")]
        [Description("Specify the presence group name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PresenceGroupName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Security Profile Name")]
        [Description("Specify the security profile name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SecurityProfileName { get; set; }

        /// <summary>
        /// This is a plain string rather than an InArgument, so it is fixed at design time and
        /// cannot be bound to a workflow variable. AppendUserLocale sends it only when it is
        /// non-empty.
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
        /// Each entry becomes an extra child of the phone element, appended after every fixed
        /// setting. Execute tries to parse each value as XML before falling back to plain text.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Other")]
        [Description("Specify other fields if needed. Only string and number values can be used")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }

        /// <summary>
        /// Typed as object so any workflow value can be bound, but Execute casts it to
        /// CallManagerSession, and anything else throws into the error handler.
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
        /// Receives the text of the response document on success. It gets an empty string on a
        /// non-OK status or a missing return element, and is left unset when an exception is caught
        /// or the activity is disabled.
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

        /// <summary>
        /// Runs only when the base-class Enabled switch is Yes. Children are added in a fixed
        /// order: name first, then the non-blank optional arguments, then the hard-coded settings,
        /// then the user's extra pairs. The serialized request keeps that order.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // The comparison is against the enum name as text, so Enabled must hold exactly that
            // string. When it does not, Execute returns without sending anything or touching
            // Output.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {
                    // The cast throws InvalidCastException if Connection holds something other
                    // than a session. The outer catch turns that into a tracked error message.
                    CallManagerSession session = (CallManagerSession)Connection.Get(context);

                    // Only the outer addPhone element carries the session's namespace. The phone
                    // element and its children below are created without one.
                    XElement request = new XElement(CallManagerSession.ns + "addPhone");

                    // The name element is added unconditionally. If PhoneName evaluates to null,
                    // XElement ignores the null content and the request carries an empty name
                    // element.
                    XElement addPhoneRequestXML = new XElement("phone",
                        new XElement("name", PhoneName.Get(context))
                        );

                    // Each optional argument is read twice, once for the blank test and once for
                    // the value. Null, empty and whitespace-only values are skipped, so no empty
                    // element is added for them.
                    if (!string.IsNullOrWhiteSpace(PhoneDescription.Get(context)))
                    {
                        addPhoneRequestXML.Add(new XElement("description", PhoneDescription.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(Product.Get(context)))
                    {
                        addPhoneRequestXML.Add(new XElement("product", Product.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(Protocol.Get(context)))
                    {
                        addPhoneRequestXML.Add(new XElement("protocol", Protocol.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(ProtocolSide.Get(context)))
                    {
                        addPhoneRequestXML.Add(new XElement("protocolSide", ProtocolSide.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(DevicePoolName.Get(context)))
                    {
                        addPhoneRequestXML.Add(new XElement("devicePoolName", DevicePoolName.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(ClassID.Get(context)))
                    {
                        addPhoneRequestXML.Add(new XElement("class", ClassID.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(PhoneTemplateName.Get(context)))
                    {
                        addPhoneRequestXML.Add(new XElement("phoneTemplateName", PhoneTemplateName.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(CommonPhoneConfigName.Get(context)))
                    {
                        addPhoneRequestXML.Add(new XElement("commonPhoneConfigName", CommonPhoneConfigName.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(DefaultProfileName.Get(context)))
                    {
                        addPhoneRequestXML.Add(new XElement("defaultProfileName", DefaultProfileName.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(LocationName.Get(context)))
                    {
                        addPhoneRequestXML.Add(new XElement("locationName", LocationName.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(DeviceMobilityMode.Get(context)))
                    {
                        addPhoneRequestXML.Add(new XElement("deviceMobilityMode", DeviceMobilityMode.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(UseTrustedRelayPoint.Get(context)))
                    {
                        addPhoneRequestXML.Add(new XElement("useTrustedRelayPoint", UseTrustedRelayPoint.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(AlwaysUsePrimeLine.Get(context)))
                    {
                        addPhoneRequestXML.Add(new XElement("alwaysUsePrimeLine", AlwaysUsePrimeLine.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(AlwaysUsePrimeLineForVoiceMessage.Get(context)))
                    {
                        addPhoneRequestXML.Add(new XElement("alwaysUsePrimeLineForVoiceMessage", AlwaysUsePrimeLineForVoiceMessage.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(PresenceGroupName.Get(context)))
                    {
                        addPhoneRequestXML.Add(new XElement("presenceGroupName", PresenceGroupName.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(SecurityProfileName.Get(context)))
                    {
                        addPhoneRequestXML.Add(new XElement("securityProfileName", SecurityProfileName.Get(context)));
                    }

                    // These helpers add constants that the property grid does not expose, such as
                    // hold-music source 1, key size 2048 and an active flag. They run after the
                    // conditional block, so their elements follow the user-supplied ones.
                    AppendNetworkHoldMohAudioSourceId(addPhoneRequestXML);
                    AppendUserHoldMohAudioSourceId(addPhoneRequestXML);
                    AppendUserLocale(addPhoneRequestXML);
                    AppendBuiltInBridgeStatus(addPhoneRequestXML);
                    AppendDeviceMobilityMode(addPhoneRequestXML);
                    AppendAlwaysUserPrimeLine(addPhoneRequestXML);
                    AppendAlwaysUserPrimeLineForVoiceMail(addPhoneRequestXML);
                    AppendUseTrustedRelayPoint(addPhoneRequestXML);
                    AppendCtiControlFlag(addPhoneRequestXML);
                    AppendPacketCaptureMode(addPhoneRequestXML);
                    AppendKeyOrder(addPhoneRequestXML);
                    AppendKeySize(addPhoneRequestXML);
                    AppendDndOption(addPhoneRequestXML);
                    AppendVideoCalling(addPhoneRequestXML);
                    AppendIsActive(addPhoneRequestXML);

                    // Extra pairs pass through the base-class OverwriteAttribute with the context
                    // before use and are appended last.
                    foreach (NameValuePair addPhoneRequest in OverwriteAttribute(context,parametersCollection))
                    {
                        try
                        {
                            // For example, Name lines with Value <line><index>1</index></line>
                            // parses, giving <lines><line><index>1</index></line></lines>. A Value
                            // of 42 fails to parse, so the catch below writes <lines>42</lines>
                            // instead.
                            XElement tmpXmlData = XElement.Parse(addPhoneRequest.Value);
                            addPhoneRequestXML.Add(new XElement(addPhoneRequest.Name, tmpXmlData));
                        }
                        catch (Exception)
                        {
                            // Falls back to the value as escaped text. A Name that is not a legal
                            // XML name throws here as well, and that exception escapes to the
                            // outer catch, so the whole request is abandoned.
                            addPhoneRequestXML.Add(new XElement(addPhoneRequest.Name, addPhoneRequest.Value));
                        }
                    }
                    // The phone element is attached to the addPhone wrapper only after all its
                    // children are in place.
                    request.Add(addPhoneRequestXML);

                    // The full request is logged before sending whatever TrackOutputs says, unlike
                    // the result messages below.
                    TrackData("RequestXml: ", request.ToString(), context);

                    // The response pairs the HTTP status with the raw body. Only OK counts as
                    // success, so any other code, including other 2xx codes, takes the failure
                    // branch.
                    KeyValuePair<HttpStatusCode, string> response = session.Invoke(CallManagerSession.InvokeMethod.POST, request);

                    if (response.Key == HttpStatusCode.OK)
                    {

                        XmlDocument responseXml = new XmlDocument();
                        // LoadXml throws on a body that is not well-formed XML. That exception
                        // lands in the outer catch and leaves Output unset.
                        responseXml.LoadXml(response.Value);

                        // XmlNodeList's indexer returns null when the index is past the end, so
                        // this tests whether any element named return exists at any depth of the
                        // response.
                        if (responseXml.GetElementsByTagName("return")[0] != null)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "Phone successfully added", context);
                                TrackData("Phone - ", " UUID: " + responseXml.InnerText, context);
                            }

                            // Output takes InnerText of the whole response document, which
                            // concatenates the text of all its nodes. It is the same value logged
                            // just above.
                            Output.Set(context, responseXml.InnerText);
                        }
                        else
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "Phone could not be added", context);
                                TrackData("Response", response.Value, context);
                            }

                            // The status was OK but no return element was found. The raw body is
                            // logged only when TrackOutputs is Yes.
                            Output.Set(context, string.Empty);
                        }
                    }
                    else
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Add Phone failed", context);
                            TrackData("Status Code", response.Key.ToString(), context);
                            TrackData("Response", response.Value, context);
                        }

                        Output.Set(context, string.Empty);
                    }
                }
                catch (Exception ex)
                {
                    // Builds one message from the exception and, when present, the inner
                    // exception's ToString text, which includes its type and stack trace.
                    string exceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exceptionMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", exceptionMessage, context);

                    // With StopOnError set to Yes, the workflow fails with the composed message.
                    // Otherwise the activity completes normally after logging, leaving Output
                    // unassigned.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new System.Exception(exceptionMessage);
                }
            }
        }

        /// <summary>
        /// Each of the helpers from here through AppendUserHoldMohAudioSourceId adds one constant
        /// child to the phone element passed in and reads no activity state.
        /// </summary>
        private void AppendIsActive(XElement xmlData)
        {
            xmlData.Add(new XElement("isActive", "true"));
        }

        private void AppendVideoCalling(XElement xmlData)
        {
            xmlData.Add(new XElement("dndOption", "Ringer Off"));
        }

        private void AppendDndOption(XElement xmlData)
        {
            xmlData.Add(new XElement("dndOption", "Ringer Off"));
        }

        private void AppendKeySize(XElement xmlData)
        {
            xmlData.Add(new XElement("keySize", "2048"));
        }

        private void AppendKeyOrder(XElement xmlData)
        {
            xmlData.Add(new XElement("keyOrder", "RSA Only"));
        }

        private void AppendPacketCaptureMode(XElement xmlData)
        {
            xmlData.Add(new XElement("packetCaptureMode", "None"));
        }

        private void AppendSipProfile(XElement xmlData)
        {
            xmlData.Add(new XElement("sipProfileName", "Jabber-Softphone"));
        }

        private void AppendUseTrustedRelayPoint(XElement xmlData)
        {
            xmlData.Add(new XElement("alwaysUsePrimeLine", "Default"));
        }

        private void AppendAlwaysUserPrimeLineForVoiceMail(XElement xmlData)
        {
            xmlData.Add(new XElement("alwaysUsePrimeLineForVoiceMessage", "Default"));
        }

        private void AppendAlwaysUserPrimeLine(XElement xmlData)
        {
            xmlData.Add(new XElement("useTrustedRelayPoint", "Default"));
        }

        private void AppendBuiltInBridgeStatus(XElement xmlData)
        {
            xmlData.Add(new XElement("builtInBridgeStatus", "Default"));
        }

        private void AppendCtiControlFlag(XElement xmlData)
        {
            xmlData.Add(new XElement("allowCtiControlFlag", "true"));
        }

        private void AppendDeviceMobilityMode(XElement xmlData)
        {
            xmlData.Add(new XElement("deviceMobilityMode", "Default"));
        }

        private void AppendNetworkHoldMohAudioSourceId(XElement xmlData)
        {
            // Network hold and user hold get the same literal source identifier, written as text.
            xmlData.Add(new XElement("networkHoldMohAudioSourceId", "1"));
        }

        private void AppendUserHoldMohAudioSourceId(XElement xmlData)
        {
            xmlData.Add(new XElement("userHoldMohAudioSourceId", "1"));
        }

        /// <summary>
        /// Unlike the other helpers, this one depends on a property, the design-time UserLocale
        /// string.
        /// </summary>
        private void AppendUserLocale(XElement requestXML)
        {
            // Uses IsNullOrEmpty rather than the whitespace test applied to the arguments in
            // Execute, so a UserLocale made only of spaces would still be sent.
            if (!string.IsNullOrEmpty(UserLocale))
            {
                requestXML.Add(new XElement("userLocale", UserLocale));
            }
        }
    }
}

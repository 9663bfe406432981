/*
 * Builds an AXL "updateUser" request for Cisco Call Manager from the activity's arguments, sends
 * it over an existing session, and reports success as a boolean output. Execute reads the session
 * from the Connection argument and creates the root element in the session's namespace. A fixed
 * sequence of private Append helpers then adds child elements, so element order in the request
 * follows the call order in Execute. Most helpers skip empty inputs, while a few always add fixed
 * values. The free-form name/value pairs are appended last, then the request is posted and only an
 * HTTP 200 reply counts as success.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Activities;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Activities.Presentation.PropertyEditing;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseEditor;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.ParameterEditors;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    #region Activity Configuration

    /// <summary>
    /// Workflow activity shown in the designer toolbox. All of its inputs are strings or a session
    /// object and are written into the request XML as text.
    /// </summary>
    [DisplayName("Edit Enduser")]
    [CustomDescription(@"Updates the specified device profile")]
    [ActivityTreePath(@"Flowster Solutions/Cisco Call Manager")]
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(EditDeviceProfileDesigner))]
    public sealed class EditEnduser : RALVIDORActivityBase
    {
        #region Constructor
        /// <summary>
        /// Gives the designer a usable starting state, so a freshly dropped activity has an empty
        /// extra-parameter list and XML tracing switched off.
        /// </summary>
        public EditEnduser()
        {
            // The list starts empty rather than null, so AppendExtraParams can enumerate it even
            // when the user adds no pairs.
            parametersCollection = new ObservableCollection<NameValuePair>();
            // Uses the implicit string-to-InArgument conversion, so ShowXML always holds a value
            // and the comparison in Execute sees "False" unless the user changes it.
            ShowXML = TrueFalse.False.ToString();
        }
        #endregion

        #region Arguments

        #region In Arguments

        [DefaultValue(@""), Category(@"Misc"), DisplayName(@"Show XML Result"), Description(@"Set this parameter to true in order to see the XML API request"), Browsable(true), ShowDropDown(true), Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> ShowXML { get; set; }

        [DefaultValue(@""), RequiredArgument, Category(@"Parameters"), DisplayName(@"UserId"), Description(@"Enter the Id of the user you wish to edit"), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserId { get; set; }

        /// <summary>
        /// DefaultValue is only designer metadata. At run time an unset locale reads as null and
        /// AppendUserLocale adds nothing.
        /// </summary>
        [DefaultValue(@"English United States"), Category(@"Parameters"), DisplayName(@"UserLocale"), Description(@"Choose the device profile's UserLocale. Default Value is 'English United States'"), Browsable(true), ShowDropDown(true), Editor(typeof(UserLocaleEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> UserLocale { get; set; }

        [DefaultValue(@""), Category(@"Parameters"), DisplayName(@"PrimaryExtensionPattern"), Description(@"Enter the pattern of the user's primary extension"), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PrimaryExtensionPattern { get; set; }

        [DefaultValue(@""), Category(@"Parameters"), DisplayName(@"PrimaryExtensionRoutePartitionName"), Description(@"Enter the routepartitionname of the user's primary extension"), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PrimaryExtensionRoutePartitionName { get; set; }

        [DefaultValue(@""), Category(@"Parameters"), DisplayName(@"SubscribeCallingSearchSpaceName"), Description(@"Enter the search space name of the user"), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SubscribeCallingSearchSpaceName { get; set; }

        [DefaultValue(@""), Category(@"Parameters"), DisplayName(@"DefaultPhoneProfileName"), Description(@"Enter the name of the user's default phone profile. Usually identical to the description of the device profile"), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DefaultPhoneProfileName { get; set; }

        [DefaultValue(@""), Category(@"Parameters"), DisplayName(@"Self Service"), Description(@"Enter the self service value"), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SelfService { get; set; }

        [DefaultValue(@""), Category(@"Parameters"), DisplayName(@"Associated Device"), Description(@"Enter the associated device"), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AssociatedDevice { get; set; }

        [DefaultValue(@""), Category(@"Parameters"), DisplayName(@"CtiControlledDeviceProfile"), Description(@"Enter the name of the user's default device profile. Usually identical to the description of the device profile"), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CtiControlledDeviceProfile { get; set; }

        /// <summary>
        /// A plain collection rather than an InArgument, so its pairs are fixed at design time.
        /// They are passed through OverwriteAttribute before use.
        /// </summary>
        [DefaultValue(@""), Category(@"Parameters"), DisplayName(@"Other"), Description(@"Specify other fields if needed. Only string and number values can be used"), Browsable(true), Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }

        [DefaultValue(@""), Category(@"Parameters"), DisplayName(@"Home Cluster"), Description(@"Enable the home cluster"), Browsable(true), ShowDropDown(true), Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> HomeCluster { get; set; }

        [DefaultValue(@""), Category(@"Parameters"), DisplayName(@"Im And Presence"), Description(@"Enable the Im And Presence"), Browsable(true), ShowDropDown(true), Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> ImAndPresenceEnable { get; set; }

        [DefaultValue(@""), Category(@"Parameters"), DisplayName(@"Calendar Presence"), Description(@"Enable the calendar presence"), Browsable(true), ShowDropDown(true), Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> CalendarPresence { get; set; }

        [DefaultValue(@""), Category(@"Parameters"), DisplayName(@"Service Profile"), Description(@"Enter the service profile e.g. 'Default-with-Voicemail'"), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ServiceProfile { get; set; }

        /// <summary>
        /// Typed as object so any upstream output can be bound. Execute casts it to
        /// CallManagerSession, and a value of another type fails there and goes to the catch block.
        /// </summary>
        [DefaultValue(@""), RequiredArgument, Category(@"Parameters"), DisplayName(@"Connection"), Description(@"Cisco Call Manager Connection. The Output from Connect To Cisco Call Manager activity should be used as Input for this parameter."), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }
        
        #endregion

        #region OutArguments

        /// <summary>
        /// Set only on paths that reach the HTTP call. If the activity is disabled, or an exception
        /// is caught without being rethrown, it is never assigned.
        /// </summary>
        [DefaultValue(@""), Category(@"Read-Only Output"), DisplayName(@"Output Result"), Description(@"Outputs the status of the operation. 'True' if succeeded, otherwise 'False'"), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion

        #endregion

        /// <summary>
        /// Does all its work synchronously in one pass: build the XML, optionally trace it, post
        /// it, then record the result. Every failure inside the try is turned into a tracked
        /// message instead of a faulted activity, unless StopOnError is "Yes".
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {

            string errorString;

            // Enabled is compared as the string form of YesNo.Yes, so any other value, including
            // null, skips the whole activity silently.
            if (Enabled == YesNo.Yes.ToString())
            {

                try
                {
                    // Runs first so a missing or wrong-typed connection fails before any XML work
                    // is done.
                    CallManagerSession callManagerSession = (CallManagerSession)Connection.Get(context);
                    // Only the root carries the session namespace. Child elements made from plain
                    // string names are in no namespace, so they serialize unqualified under it.
                    XElement requestXML = new XElement(CallManagerSession.ns + "updateUser");
                    AppendUserId(context, requestXML);
                    AppendPrimaryExtension(context, requestXML);
                    AppendDefaultDeviceProfile(requestXML, context);
                    AppendDefaultPhoneProfile(requestXML, context);
                    AppendAssociatedDevice(requestXML, context);
                    AppendSelfService(requestXML, context);
                    AppendUserProfile(requestXML);
                    AppendServiceProfile(requestXML);
                    AppendCti(requestXML);
                    AppendUserLocale(requestXML, context);
                    AppendControlledDeviceProfile(requestXML, context);
                    AppendSubscribeCallingSearchSpaceName(requestXML, context);
                    AppendHomeCluster(requestXML, context);
                    AppendImAndPresenceEnable(requestXML, context);
                    AppendServiceProfile(requestXML, context);
                    AppendCalendarPresence(requestXML, context);

                    // Runs after all the named fields. Its pairs therefore land at the end of the
                    // request and can repeat element names that were already added.
                    AppendExtraParams(context, requestXML);

                    // Traced before the call so the request is visible even if Invoke then throws.
                    // Only the exact text "True" turns this on.
                    if (ShowXML.Get(context) == TrueFalse.True.ToString())
                    {
                        TrackData("XML Result", requestXML.ToString(), context);
                    }
                    // Invoke returns the HTTP status and body as a pair. The status is the only
                    // thing inspected to decide the outcome, and the body is used just for
                    // tracking.
                    KeyValuePair<System.Net.HttpStatusCode, string> response = callManagerSession.Invoke(CallManagerSession.InvokeMethod.POST, requestXML);

                    // Only 200 counts as success. Any other status, including other 2xx codes,
                    // takes the failure branch and sets Output to false.
                    if (response.Key == System.Net.HttpStatusCode.OK)
                    {
                        if (TrackOutputs == YesNo.Yes.ToString())
                        {
                            TrackData("", "Device profile updated successfully", context);
                            TrackData("Response", response.Value, context);
                        }

                        Output.Set(context, true);
                    }
                    else
                    {
                        if (TrackOutputs == YesNo.Yes.ToString())
                        {
                            TrackData("", "Edit end user failed", context);
                            TrackData("Status Code", response.Key.ToString(), context);
                            TrackData("Response", response.Value, context);
                        }

                        Output.Set(context, false);
                    }
                }
                catch (Exception ex)
                {
                    // Builds one message from the exception. When there is an inner exception, its
                    // full ToString, with type and stack trace, is appended on a new line.
                    errorString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errorString = errorString + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    this.TrackData("", errorString, context);

                    // When rethrowing, a new plain Exception carrying only the message is thrown,
                    // so the original exception type and stack are not preserved. Otherwise the
                    // error is only tracked and Output stays unset.
                    if (StopOnError == YesNo.Yes.ToString())
                        throw new Exception(errorString);
                }
            }
        }

        /// <summary>
        /// Always adds the CTI flag as the literal text "true", whatever the inputs.
        /// </summary>
        private void AppendCti(XElement xml)
        {
            xml.Add(new XElement("enableCti", "true"));
        }

        /// <summary>
        /// Adds a fixed service profile value with no argument behind it. The argument-driven
        /// overload of the same name is chosen by Execute's call signature.
        /// </summary>
        private void AppendServiceProfile(XElement xml)
        {
            xml.Add(new XElement("serviceProfile", "Default-mit-Voicemail")); 
        }

        /// <summary>
        /// UserId is required by the designer. If it still evaluates to null, XElement ignores the
        /// null content and an empty userid element is written.
        /// </summary>
        private void AppendUserId(NativeActivityContext context, XElement xml)
        {
            xml.Add(new XElement("userid", UserId.Get(context))); 
        }

        /// <summary>
        /// Each pair's value is first tried as an XML fragment so nested structures can be
        /// supplied. For example, Value "&lt;a&gt;1&lt;/a&gt;" yields
        /// &lt;Name&gt;&lt;a&gt;1&lt;/a&gt;&lt;/Name&gt;, while Value "12" fails to parse and is
        /// added as text, giving &lt;Name&gt;12&lt;/Name&gt;.
        /// </summary>
        private void AppendExtraParams(NativeActivityContext context, XElement xml)
        {
            foreach (NameValuePair pair in OverwriteAttribute(context, parametersCollection))
            {
                try
                {
                    // Parsing must succeed for the whole value as a single element. Plain text,
                    // numbers and several sibling elements all throw and fall through to the text
                    // branch.
                    XElement strElement = XElement.Parse(pair.Value);
                    xml.Add(new XElement(pair.Name, strElement));
                }
                catch (Exception)
                {
                    // Writes the raw value as text, and XElement escapes any markup characters. A
                    // Name that is not a valid XML name throws here too, and that exception
                    // reaches Execute's handler.
                    xml.Add(new XElement(pair.Name, pair.Value));
                }
            }
        }

        /// <summary>
        /// Groups pattern and partition under one element. With pattern "1000" and a blank
        /// partition, the result is
        /// &lt;primaryExtension&gt;&lt;pattern&gt;1000&lt;/pattern&gt;&lt;/primaryExtension&gt;.
        /// </summary>
        private void AppendPrimaryExtension(NativeActivityContext context, XElement xml)
        {
            XElement pExtension = new XElement("primaryExtension");
            if (!string.IsNullOrWhiteSpace(PrimaryExtensionPattern.Get(context)))
            {
                pExtension.Add(new XElement("pattern", PrimaryExtensionPattern.Get(context)));
            }
            if (!string.IsNullOrWhiteSpace(PrimaryExtensionRoutePartitionName.Get(context)))
            {
                pExtension.Add(new XElement("routePartitionName", PrimaryExtensionRoutePartitionName.Get(context)));
            }
            // Added even when both inputs are blank, giving an empty primaryExtension element in
            // the request.
            xml.Add(pExtension);
        }

        private void AppendUserLocale(XElement xml, NativeActivityContext context)
        {
            // Uses IsNullOrEmpty, unlike the other helpers, so a whitespace-only locale is still
            // sent.
            if (!string.IsNullOrEmpty(UserLocale.Get(context)))
            {
                xml.Add(new XElement("userLocale", UserLocale.Get(context)));
            }
        }

        /// <summary>
        /// Wraps the single name in a phoneProfiles list element holding one profileName child.
        /// </summary>
        private void AppendDefaultPhoneProfile(XElement requestXML, NativeActivityContext context)
        {
            if (!string.IsNullOrWhiteSpace(DefaultPhoneProfileName.Get(context)))
            {
                requestXML.Add(new XElement("phoneProfiles", new XElement("profileName", DefaultPhoneProfileName.Get(context))));
            }
        }

        /// <summary>
        /// Reads the same DefaultPhoneProfileName argument as AppendDefaultPhoneProfile, so one
        /// input drives both the list entry and the defaultProfile element.
        /// </summary>
        private void AppendDefaultDeviceProfile(XElement requestXML, NativeActivityContext context)
        {
            if (!string.IsNullOrWhiteSpace(DefaultPhoneProfileName.Get(context)))
            {
                requestXML.Add(new XElement("defaultProfile", DefaultPhoneProfileName.Get(context)));
            }
        }

        /// <summary>
        /// Sends one CTI-controlled profile wrapped in a list element, and nothing when the input
        /// is blank or whitespace.
        /// </summary>
        private void AppendControlledDeviceProfile(XElement requestXML, NativeActivityContext context)
        {
            if (!string.IsNullOrWhiteSpace(CtiControlledDeviceProfile.Get(context)))
            {
                requestXML.Add(new XElement("ctiControlledDeviceProfiles", new XElement("profileName", CtiControlledDeviceProfile.Get(context))));
            }
        }

        /// <summary>
        /// Optional element. Null, empty or whitespace input leaves the request unchanged.
        /// </summary>
        private void AppendSubscribeCallingSearchSpaceName(XElement requestXML, NativeActivityContext context)
        {
            if (!string.IsNullOrWhiteSpace(SubscribeCallingSearchSpaceName.Get(context)))
            {
                XElement PhoneProfileElement = new XElement("subscribeCallingSearchSpaceName", SubscribeCallingSearchSpaceName.Get(context));
                requestXML.Add(PhoneProfileElement);
            }
        }

        /// <summary>
        /// The TrueFalse editor supplies the text, and it is copied unchanged into homeCluster. The
        /// same applies to the presence and calendar flags below.
        /// </summary>
        private void AppendHomeCluster(XElement requestXML, NativeActivityContext context)
        {
            if (!string.IsNullOrWhiteSpace(HomeCluster.Get(context)))
            {
                XElement PhoneProfileElement = new XElement("homeCluster", HomeCluster.Get(context));
                requestXML.Add(PhoneProfileElement);
            }
        }

        private void AppendImAndPresenceEnable(XElement requestXML, NativeActivityContext context)
        {
            if (!string.IsNullOrWhiteSpace(ImAndPresenceEnable.Get(context)))
            {
                XElement PhoneProfileElement = new XElement("imAndPresenceEnable", ImAndPresenceEnable.Get(context));
                requestXML.Add(PhoneProfileElement);
            }
        }

        private void AppendServiceProfile(XElement requestXML, NativeActivityContext context)
        {
            if (!string.IsNullOrWhiteSpace(ServiceProfile.Get(context)))
            {
                XElement PhoneProfileElement = new XElement("serviceProfile", ServiceProfile.Get(context));
                requestXML.Add(PhoneProfileElement);
            }
        }

        private void AppendCalendarPresence(XElement requestXML, NativeActivityContext context)
        {
            if (!string.IsNullOrWhiteSpace(CalendarPresence.Get(context)))
            {
                XElement PhoneProfileElement = new XElement("calendarPresence", CalendarPresence.Get(context));
                requestXML.Add(PhoneProfileElement);
            }
        }


        /// <summary>
        /// Only one device can be given. It is wrapped as the single device child of
        /// associatedDevices.
        /// </summary>
        private void AppendAssociatedDevice(XElement requestXML, NativeActivityContext context)
        {
            if (!string.IsNullOrWhiteSpace(AssociatedDevice.Get(context)))
            {
                XElement PhoneProfileElement = new XElement("associatedDevices");
                XElement device = new XElement("device", AssociatedDevice.Get(context));
                PhoneProfileElement.Add(device);
                requestXML.Add(PhoneProfileElement);
            }
        }

        /// <summary>
        /// The text is passed as-is, with no check of its format.
        /// </summary>
        private void AppendSelfService(XElement requestXML, NativeActivityContext context)
        {
            if (!string.IsNullOrWhiteSpace(SelfService.Get(context)))
            {
                requestXML.Add(new XElement("selfService", SelfService.Get(context)));
            }
        }

        /// <summary>
        /// Always sets the same fixed user profile name. There is no argument for choosing another
        /// one.
        /// </summary>
        private void AppendUserProfile(XElement requestXML)
        {
            requestXML.Add(new XElement("userProfile", "Standard (Factory Default) User Profile"));
        }


    }

    #endregion
}

/*
 * Creates a line on a Cisco Call Manager by building an addLine XML request and posting it through
 * the session held in the Connection argument. Execute builds a line element by calling a series
 * of Append helpers in a fixed order. Each helper adds one child element, and most add it only
 * when their input is non-blank. Call forwarding entries and free-form extra parameters are added
 * last. The request is tracked and sent as a POST. On an OK response that contains a return
 * element, the response text becomes the Output; other handled outcomes set Output to an empty
 * string, and exceptions are tracked and rethrown only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    #region |   Using   |

    using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Net;
    using System.Xml;
    using System.Xml.Linq;
    using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
    using Common.ActivityLibrary.Attributes;
    using Common.ActivityLibrary.Classes;
    using Common.ActivityLibrary.ParameterEditors;
    using Common.ActivityLibrary.ParameterEditors.CiscoEditors;
    using Common.ActivityLibrary.ParameterEditors.Classes;
    using Designers;
    #endregion

    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddLineExtendedDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Line Extended")]
    [CustomDescription("Adds the specified line using the specified parameters")]
    public sealed class AddLineExtended : RALVIDORActivityBase
    {
        /// <summary>
        /// Sets designer defaults. The string literals assigned to InArgument properties become
        /// literal argument values, and Active ends up as "true". Both collections start empty
        /// rather than null before they are handed to the base overwrite methods in Execute.
        /// </summary>
        public AddLineExtended()
        {

            Active = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            parametersCollection = new ObservableCollection<NameValuePair>();
            CiscoCallForwardingCollection = new ObservableCollection<CiscoCallForwarding>();

            CallForwardingDuration = "60";
            Active = "true";
            DirectoryUriIsPrimary = "true";

            RoutePartitionName = "we-devices";
            ExternalCallControlProfile = "ECCP2";
            VoiceMailProfileName = "Default";
        }
        #region |   Activity Properties   |

        /// <summary>
        /// Always written as the pattern element with no blank check, so this is the one field the
        /// request never omits.
        /// </summary>
        [Category("Parameters"),
            RequiredArgument,
            DefaultValue(""),
            DisplayName("Line Pattern"),
            Description("Enter the new line's pattern"),
            Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)),
            Browsable(true),
            ShowDropDown(true)]
        public InArgument<string> LinePattern { get; set; }

        /// <summary>
        /// Written as routePartitionName only when non-blank; the constructor gives it a literal
        /// default.
        /// </summary>
        [Category("Parameters"),
            RequiredArgument,
            DefaultValue("we-devices"),
            DisplayName("RoutePartitionName"),
            Description("Enter the new line's RoutePartitionName"),
            Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)),
            Browsable(true),
            ShowDropDown(true)]
        public InArgument<string> RoutePartitionName { get; set; }

        [Category("Parameters"),
            DefaultValue(""),
            DisplayName("Description"),
            Description("Enter the description"),
            Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)),
            Browsable(true),
            ShowDropDown(true)]
        public InArgument<string> Description { get; set; }

        /// <summary>
        /// A plain string rather than an argument, so it is fixed at design time and read directly
        /// in AppendActiveProperty. A blank value leaves out the active element.
        /// </summary>
        [Category("Parameters"),
            DefaultValue("true"),
            DisplayName("Active"),
            Description("Specify whether the line to be active or not. Default value is 'true'"),
            Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor)),
            Browsable(true),
            ShowDropDown(true)]
        public string Active { get; set; }

        /// <summary>
        /// Name/value pairs appended after every built-in field. Each pair first goes through the
        /// base overwrite step in Execute, then through AppendExtraParams, which nests the value as
        /// XML when it parses as an element.
        /// </summary>
        [Category("Parameters"),
            DefaultValue(""),
            DisplayName("Other"),
            Description("Specify other fields if needed. Only string and number values can be used"),
            Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor)),
            Browsable(true)]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }

        /// <summary>
        /// Used only together with DirectoryUriPartition and DirectoryUriIsPrimary; if any of the
        /// three is blank, no directoryUri element is sent.
        /// </summary>
        [Category("Parameters"),
      DefaultValue(""),
      DisplayName("DirectoryURI"),
      Description("Enter the new line's directory URI"),
      Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)),
      Browsable(true),
      ShowDropDown(true)]
        public InArgument<string> DirectoryURI { get; set; }

        /// <summary>
        /// Design-time string copied as-is into the isPrimary element; the constructor sets it to
        /// "true".
        /// </summary>
        [Category("Parameters"),
            DefaultValue(""),
            DisplayName("DirectoryUri Is Primary"),
            Description("Enter the new line's directory URI primary property"),
            Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor)),
            Browsable(true),
            ShowDropDown(true)]
        public string DirectoryUriIsPrimary { get; set; }

        [Category("Parameters"),
     DefaultValue(""),
     DisplayName("DirectoryUri Partition"),
     Description("Enter the new line's directory URI partition"),
     Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)),
     Browsable(true),
     ShowDropDown(true)]
        public InArgument<string> DirectoryUriPartition { get; set; }

        [Category("Parameters"),
   DefaultValue(""),
   DisplayName("DirectoryUri Partition UUID"),
   Description("Enter the new line's directory URI partition UUID"),
   Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)),
   Browsable(true),
   ShowDropDown(true)]
        public InArgument<string> DirectoryUriPartitionUUID { get; set; }

        [Category("Parameters"),
  DefaultValue(""),
  DisplayName("Alerting Name"),
  Description("Enter the new line's alerting name"),
  Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)),
  Browsable(true),
  ShowDropDown(true)]
        public InArgument<string> AlertingName { get; set; }

        [Category("Parameters"),
      DefaultValue(""),
      DisplayName("Ascii Alerting Name"),
      Description("Enter the new line's ascii alerting name"),
      Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)),
      Browsable(true),
      ShowDropDown(true)]
        public InArgument<string> AsciiAlertingName { get; set; }
        /// <summary>
        /// Each enabled entry becomes one forwarding element named by its ApiName. Entries are
        /// passed through the base overwrite step in Execute before they are appended.
        /// </summary>
        [Category("Parameters"),
            DefaultValue(""),
            DisplayName("Call Forwarding"),
            Description("Configure the call forwarding options for the new line"),
            Editor(typeof(CallForwardingParameterEditor), typeof(DialogPropertyValueEditor)),
            Browsable(true),
            ShowDropDown(true)]
        public ObservableCollection<CiscoCallForwarding> CiscoCallForwardingCollection { get; set; }
        /// <summary>
        /// Added as a duration child only to the no-answer, internal no-answer and alternate-party
        /// forwarding entries, and only when non-blank.
        /// </summary>
        [Category("Parameters"),
            DefaultValue("60"),
            DisplayName("Ring Duration"),
            Description("No answer ring duration"),
            Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)),
            Browsable(true),
            ShowDropDown(true)]
        public InArgument<string> CallForwardingDuration { get; set; }

        /// <summary>
        /// Sent under the shareLineAppearanceCssName element of the line.
        /// </summary>
        [Category("Parameters"),
            DefaultValue(""),
            DisplayName("CallingSearchSpace"),
            Description("Enter the calling search space"),
            Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)),
            Browsable(true),
            ShowDropDown(true)]
        public InArgument<string> CallingSearchSpace { get; set; }
        /// <summary>
        /// Added only inside a callForwardAll entry, and only when non-blank.
        /// </summary>
        [Category("Parameters"),
            DefaultValue("60"),
            DisplayName("SecondaryCallingSearchSpaceName"),
            Description("SecondaryCallingSearchSpaceName"),
            Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)),
            Browsable(true),
            ShowDropDown(true)]
        public InArgument<string> SecondaryCallingSearchSpaceName { get; set; }

        [Category("Parameters"),
            DisplayName("CallPickupGroupName"),
            Description("CallPickupGroupName "),
            Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)),
            Browsable(true),
            ShowDropDown(true)]
        public InArgument<string> CallPickupGroupName { get; set; }
        [Category("Parameters"),
            DisplayName("VoiceMailProfileName"),
            Description("VoiceMailProfileName "),
            Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)),
            Browsable(true),
            ShowDropDown(true)]
        public InArgument<string> VoiceMailProfileName { get; set; }
        [Category("Parameters"),
      DisplayName("ExternalCallControlProfile"),
      Description("ExternalCallControlProfile "),
      Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)),
      Browsable(true),
      ShowDropDown(true)]
        public InArgument<string> ExternalCallControlProfile { get; set; }

        /// <summary>
        /// Cast directly to CallManagerSession in Execute. Any other object type raises an
        /// InvalidCastException, which Execute's catch block handles like any other error.
        /// </summary>
        [Category("Parameters"),
            DisplayName("Connection"),
            Description("Cisco Call Manager Connection. The Output from Connect To Cisco Call Manager activity should be used as " +
                        "Input for this parameter."),
            DefaultValue(""),
            RequiredArgument,
            Browsable(true),
            ShowDropDown(true),
            Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// Set to the response text on success and to an empty string on failures handled without
        /// an exception. It is left unset when the activity is disabled or when an exception is
        /// caught.
        /// </summary>
        [Category("Read-Only Output"),
            DefaultValue(""),
            DisplayName("Output UUID"),
            Description("Outputs the UUID of the added line."),
            Browsable(true),
            ShowDropDown(true),
            Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        #endregion

        protected override void Execute(NativeActivityContext context)
        {

            // A disabled activity returns at once, before any argument is read or Output is set.
            if (base.Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }
            try
            {
                CallManagerSession cmSession = (CallManagerSession)Connection.Get(context);
                // Only the outer addLine element carries the session namespace; the line element
                // and every child added below are created without a namespace.
                XElement body = new
                    XElement(CallManagerSession.ns + "addLine");
                XElement xmlData = new XElement("line");
                // The order of these calls is the order of the child elements in the request XML,
                // so moving a call reorders the payload.
                AppendLinePattern(context, xmlData);
                AppendDescription(context, xmlData);
                AppendRoutePartitionName(context, xmlData);
                AppendDirectoryUri(context, xmlData);
                AppendCallPickupGroup(context, xmlData);
                AppendVoiceMailProfileName(context, xmlData);
                AppendActiveProperty(xmlData);
                AppendExternalCallControlProfile(context, xmlData);
                AppendAlertingName(context, xmlData);
                AppendAsciiAlertingName(context, xmlData);
                // These four helpers add fixed values for which the activity exposes no property.
                AppendCfaCssPolicy(xmlData);
                AppendRejectAnonymousCalls(xmlData);
                AppendUserHoldMohAudioSourceId(xmlData);
                AppendNetworkHoldMohAudioSourceId(xmlData);

                AppendCallingSearchspaceName(context, xmlData);
                // Forwarding entries and extra parameters are resolved through the base class in
                // the current context. Extra parameters are appended last, so they follow every
                // built-in field.
                var overwrittenCfa = base.OverwriteCiscoCallForwardingAttributes(context, CiscoCallForwardingCollection);
                AppendCallForwarding(context, xmlData, overwrittenCfa);
                
                List<NameValuePair> extraParams = base.OverwriteAttribute(context, parametersCollection);
                AppendExtraParams(xmlData, extraParams);
                
                body.Add(xmlData);
                // The full request is tracked whatever the TrackOutputs setting.
                base.TrackData("RequestXml: ", body.ToString(), context);
                // The result pairs the HTTP status code (Key) with the response body text (Value).
                var result = cmSession.Invoke(CallManagerSession.InvokeMethod.POST, body);
                if (result.Key == HttpStatusCode.OK)
                {
                    XmlDocument xDoc = new XmlDocument();
                    // LoadXml throws on a body that is not well-formed XML, which sends control to
                    // the catch block.
                    xDoc.LoadXml(result.Value);
                    // The XmlNodeList indexer returns null when the list is empty, so this tests
                    // whether at least one return element exists anywhere in the response.
                    if (xDoc.GetElementsByTagName("return")[0] != null)
                    {
                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("", "Line successfully added", context);

                            // InnerText of the whole document joins every text node in the
                            // response, and that combined text is what is tracked and stored in
                            // Output.
                            base.TrackData("Line - ", " UUID: " + xDoc.InnerText, context);
                        }
                        Output.Set(context, xDoc.InnerText);
                    }
                    else
                    {
                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("", "Line could not be added", context);
                            base.TrackData("Response", result.Value, context);
                        }
                        Output.Set(context, string.Empty);
                    }

                }
                else
                {
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("", "Add line failed", context);
                        base.TrackData("Status Code", result.Key.ToString(), context);
                        base.TrackData("Response", result.Value, context);
                    }
                    Output.Set(context, string.Empty);
                }
            }
            catch (System.Exception e)
            {
                // When an inner exception exists, its full ToString text, stack trace included, is
                // added to the message.
                string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                {
                    errorMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                }

                // The error is tracked even when TrackOutputs is No. Unless StopOnError is Yes,
                // the exception is swallowed and the workflow continues with Output unset.
                base.TrackData("", errorMessage, context);

                if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    // The new exception carries only the message text, not the original exception
                    // object or its type.
                    throw new System.Exception(errorMessage);
                }
            }
        }

        /// <summary>
        /// Fixed source id 1 for network hold audio; no property changes it.
        /// </summary>
        private void AppendNetworkHoldMohAudioSourceId(System.Xml.Linq.XElement xmlData)
        {
            xmlData.Add(new System.Xml.Linq.XElement("networkHoldMohAudioSourceId",
            "1"));
        }

        /// <summary>
        /// Fixed source id 1 for user hold audio, matching the network hold value.
        /// </summary>
        private void AppendUserHoldMohAudioSourceId(XElement xmlData)
        {
            xmlData.Add(new XElement("userHoldMohAudioSourceId",
            "1"));
        }

        /// <summary>
        /// Always sends rejectAnonymousCall as false; no property controls it.
        /// </summary>
        private void AppendRejectAnonymousCalls(XElement xmlData)
        {
            xmlData.Add(new XElement("rejectAnonymousCall",
           "false"));
        }

        /// <summary>
        /// Always sends the system-default policy text for cfaCssPolicy.
        /// </summary>
        private void AppendCfaCssPolicy(XElement xmlData)
        {
            xmlData.Add(new XElement("cfaCssPolicy",
           "Use System Default"));
        }

        /// <summary>
        /// Null, empty or whitespace-only input adds no element. The argument is read twice: once
        /// for the check and once for the value.
        /// </summary>
        private void AppendCallingSearchspaceName(NativeActivityContext context, XElement xmlData)
        {
            if (!string.IsNullOrWhiteSpace(CallingSearchSpace.Get(context)))
            {
                xmlData.Add(new XElement("shareLineAppearanceCssName",
                CallingSearchSpace.Get(context)));
            }

        }

        /// <summary>
        /// Follows the same skip-if-blank rule as the other optional text fields; the constructor's
        /// literal default means this element is sent unless the argument is cleared.
        /// </summary>
        private void AppendExternalCallControlProfile(NativeActivityContext context, XElement xmlData)
        {
            if (!string.IsNullOrWhiteSpace(ExternalCallControlProfile.Get(context)))
            {
                xmlData.Add(new XElement("externalCallControlProfile",
                    ExternalCallControlProfile.Get(context)));
            }
        }

        /// <summary>
        /// Skipped when blank; the constructor gives it a literal default, so it is normally
        /// present.
        /// </summary>
        private void AppendVoiceMailProfileName(NativeActivityContext context, XElement xmlData)
        {
            if (!string.IsNullOrWhiteSpace(VoiceMailProfileName.Get(context)))
            {
                xmlData.Add(new XElement("voiceMailProfileName",
                    VoiceMailProfileName.Get(context)));
            }
        }

        /// <summary>
        /// Optional text field; a blank pickup group name leaves the element out entirely.
        /// </summary>
        private void AppendCallPickupGroup(NativeActivityContext context, XElement xmlData)
        {
            if (!string.IsNullOrWhiteSpace(CallPickupGroupName.Get(context)))
            {
                xmlData.Add(new XElement("callPickupGroupName",
                    CallPickupGroupName.Get(context)));
            }
        }

        /// <summary>
        /// No blank check: a null pattern yields an empty pattern element instead of omitting it,
        /// because XElement ignores null content.
        /// </summary>
        private void AppendLinePattern(NativeActivityContext context, XElement xmlData)
        {
            xmlData.Add(new XElement("pattern", LinePattern.Get(context)));
        }
        /// <summary>
        /// A whitespace-only partition is treated as absent, so no routePartitionName element is
        /// written.
        /// </summary>
        private void AppendRoutePartitionName(NativeActivityContext context, XElement xmlData)
        {
            if (!string.IsNullOrWhiteSpace(RoutePartitionName.Get(context)))
            {
                xmlData.Add(new XElement("routePartitionName", RoutePartitionName.Get(context)));
            }
        }

        /// <summary>
        /// Blank descriptions are omitted rather than sent as empty elements.
        /// </summary>
        private void AppendDescription(NativeActivityContext context, XElement xmlData)
        {
            if (!string.IsNullOrWhiteSpace(Description.Get(context)))
            {
                xmlData.Add(new XElement("description", Description.Get(context)));
            }
        }

        /// <summary>
        /// Reads the design-time string directly, not through the context; a blank value omits the
        /// active element.
        /// </summary>
        private void AppendActiveProperty(XElement xmlData)
        {
            if (!string.IsNullOrWhiteSpace(Active))
            {
                xmlData.Add(new XElement("active", Active));
            }
        }

        /// <summary>
        /// Tries each value as an XML fragment first. For example, the value "&lt;x&gt;1&lt;/x&gt;"
        /// under the name "a" gives a element containing an x element, while "42" makes
        /// XElement.Parse throw and falls back to a element with text 42. If the name is not a
        /// valid XML name, the fallback throws as well, and that exception propagates to Execute's
        /// catch block.
        /// </summary>
        private static void AppendExtraParams(XElement xmlData, List<NameValuePair> extraParams)
        {
            foreach (NameValuePair item in extraParams)
            {
                try
                {
                    XElement value = XElement.Parse(item.Value);
                    xmlData.Add(new XElement(item.Name, value));
                }
                catch (System.Exception)
                {
                    xmlData.Add(new XElement(item.Name, item.Value));
                }
            }
        }

        /// <summary>
        /// Disabled entries are skipped entirely. Each enabled entry becomes an element named by
        /// its ApiName, so the ApiName must be a valid XML element name.
        /// </summary>
        private void AppendCallForwarding(NativeActivityContext context,
            XElement xmlData, List<CiscoCallForwarding> CiscoCallForwardingCollectionOverwritten)
        {
            foreach (var cfaCssElement in CiscoCallForwardingCollectionOverwritten)
            {
                if (cfaCssElement.IsEnabled)
                {
                    XElement cfaCssElementNode = new XElement(cfaCssElement.ApiName);

                    // These three children are written for every enabled entry, in this order.
                    cfaCssElementNode.Add(new XElement("forwardToVoiceMail", cfaCssElement.Voicemail));
                    cfaCssElementNode.Add(new XElement("callingSearchSpaceName", cfaCssElement.CallingSearchSpace));
                    cfaCssElementNode.Add(new XElement("destination", cfaCssElement.Destination));

                    // For example, an enabled callForwardNoAnswer entry with a duration of "60"
                    // gets forwardToVoiceMail, callingSearchSpaceName, destination, then duration
                    // 60. An entry with any other ApiName gets no duration.
                    if (cfaCssElement.ApiName == "callForwardNoAnswer" || 
                        cfaCssElement.ApiName == "callForwardNoAnswerInt" || 
                        cfaCssElement.ApiName == "callForwardAlternateParty")
                    {
                        if (!string.IsNullOrWhiteSpace(CallForwardingDuration.Get(context)))
                        {
                            cfaCssElementNode.Add(new XElement("duration", CallForwardingDuration.Get(context)));    
                        }
                    }

                    // The secondary calling search space applies only to the forward-all entry.
                    if (cfaCssElement.ApiName == "callForwardAll" && !string.IsNullOrWhiteSpace(SecondaryCallingSearchSpaceName.Get(context)))
                    {
                        cfaCssElementNode.Add(new XElement("secondaryCallingSearchSpaceName", SecondaryCallingSearchSpaceName.Get(context)));
                    }

                    xmlData.Add(cfaCssElementNode);
                }
            }
        }

        /// <summary>
        /// All three inputs (uri, partition and isPrimary) must be non-blank; if any one is blank,
        /// nothing is added.
        /// </summary>
        private void AppendDirectoryUri(NativeActivityContext context, XElement xmlData)
        {
            if (!string.IsNullOrWhiteSpace(DirectoryURI.Get(context)) &&
                !string.IsNullOrWhiteSpace(DirectoryUriPartition.Get(context)) &&
                (!string.IsNullOrWhiteSpace(DirectoryUriIsPrimary)))
            {
                XElement directoryUri = new XElement("directoryUri");
                directoryUri.Add(new XElement("uri", DirectoryURI.Get(context)));
                directoryUri.Add(new XElement("partition", DirectoryUriPartition.Get(context)));
                directoryUri.Add(new XElement("isPrimary", DirectoryUriIsPrimary));
                // Always advertised globally via ILS; no property controls it.
                directoryUri.Add(new XElement("advertiseGloballyViaIls", "true"));

                xmlData.Add(directoryUri);
            }
        }

        /// <summary>
        /// The alerting name is omitted when blank.
        /// </summary>
        private void AppendAlertingName(NativeActivityContext context, XElement xmlData)
        {
            if (!string.IsNullOrWhiteSpace(AlertingName.Get(context)))
            {
                xmlData.Add(new XElement("alertingName", AlertingName.Get(context)));
            }
        }

        /// <summary>
        /// Same rule as AppendAlertingName, using its own argument and the asciiAlertingName
        /// element.
        /// </summary>
        private void AppendAsciiAlertingName(NativeActivityContext context, XElement xmlData)
        {
            if (!string.IsNullOrWhiteSpace(AsciiAlertingName.Get(context)))
            {
                xmlData.Add(new XElement("asciiAlertingName", AsciiAlertingName.Get(context)));
            }
        }
    }
}

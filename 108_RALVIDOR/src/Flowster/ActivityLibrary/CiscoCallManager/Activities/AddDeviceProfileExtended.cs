/*
 * Builds an addDeviceProfile request for Cisco Call Manager and posts it through a session handed
 * in by an earlier connect activity. Execute assembles a deviceProfile element from the activity's
 * arguments in a fixed order. Profile-level fields come first, then one line element built by
 * BuildXPhoneLine, then several hard-coded settings, and last the free-form extra parameters. Each
 * Append helper adds at most one element, and the helpers share nothing but the activity's
 * properties and the context. On an OK status the response text becomes Output; any other status
 * gives an empty Output, and exceptions are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml;
using System.Xml.Linq;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.CiscoEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
	[DisplayName("Add Device Profile Extended")]
	[CustomDescription("Adds a device profile with extended parameters")]
	[ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
	[ShowInToolbox(true)]
	[Designer(typeof(AddDeviceProfileDesigner))]
	public sealed class AddDeviceProfileExtended : RALVIDORActivityBase
	{
		/// <summary>
		/// Sets the starting values the designer shows. The DefaultValue attributes below are only
		/// metadata and do not set anything, which is why, for example, the call-info flags start
		/// as "true"/"false" even though their attribute says "".
		/// </summary>
		public AddDeviceProfileExtended()
		{
			this.CiscoSpeedDialCollection = new ObservableCollection<CiscoSpeedDial>();
			this.parametersCollection = new ObservableCollection<NameValuePair>();
			// Passes the two locale names to the DynamicValuesEditor, the editor that UserLocale
			// uses, so its choices exist before the property grid opens.
			DynamicValuesEditor.LoadValues(new[] { "English United States",
				"German Germany"});
			// Assigning a string to an InArgument<String> uses the implicit conversion to a
			// literal argument, so each of these defaults is a constant expression the user can
			// overwrite.
			this.MaximumNumberOfCalls = "4";
			this.DeviceProfileClass = "Device Profile";
			this.UserLocale = "English United States";
			this.Product = "Cisco 8841";
			this.PhoneTemplateName = "we-pbt-hlog-sip";
			this.SoftkeyTemplate = "we-softkey-default";
			this.Protocol = "SIP";
			// These four are plain strings rather than arguments, so their values are fixed when
			// the workflow is designed and cannot be bound to variables at run time.
			this.CallInfoDisplayCallerName = "true";
			this.CallInfoDisplayDialedNumber = "true";
			this.CallInfoDisplayCallerNumber = "false";
			this.CallInfoDisplayRedirectedNumber = "false";
			this.Index = "1";
		}

		/// <summary>
		/// The same value is written twice: as loginUserId on the profile and as
		/// associatedEndusers/enduser/userId on the line. An empty value omits both.
		/// </summary>
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("Associated UserId")]
		[Description("Enter the associated user's Id")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<String> UserId
		{ get; set; }
		[Category("Parameters")]
		[DefaultValue("")]
		[RequiredArgument]
		[DisplayName("Device Profile Name")]
		[Description("Enter the device profile's name")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<String> DeviceProfileName
		{ get; set; }
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("Description")]
		[Description("Enter the device profile's description")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<String> DeviceProfileDescription
		{ get; set; }
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("Product")]
		[Description("Enter the device profile's product")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<String> Product
		{ get; set; }
		/// <summary>
		/// Position of the single line on the profile. It is written inside the line element and is
		/// unrelated to the per-entry indexes of the speed dials.
		/// </summary>
		[Category("Parameters")]
		[DefaultValue("")]
		[RequiredArgument]
		[DisplayName("Index")]
		[Description("Enter the new line's Index")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<String> Index
		{ get; set; }
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("Display")]
		[Description("Enter the new line's Display")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<String> Display
		{ get; set; }
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("DisplayAsciiCallerId")]
		[Description("Enter the new line's DisplayAsciiCallerId")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<String> DisplayAsciiCallerId
		{ get; set; }
		[Category("Parameters")]
		[DefaultValue("4")]
		[DisplayName("Maximum Number Of Calls")]
		[Description("Enter the new line's maximum number of calls")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<String> MaximumNumberOfCalls
		{ get; set; }
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("LineText Label")]
		[Description("Enter the new line's LineText Label")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<String> LineTextLabel
		{ get; set; }
		[Category("Parameters")]
		[DefaultValue("Device Profile")]
		[DisplayName("DeviceProfileClass")]
		[Description("Enter the device profile's class. Default is 'Device Profile'")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<String> DeviceProfileClass
		{ get; set; }
		/// <summary>
		/// Plain string, not an argument, so AppendUserLocale reads it directly without the context
		/// and tests it with IsNullOrEmpty instead of IsNullOrWhiteSpace.
		/// </summary>
		[Category("Parameters")]
		[DefaultValue("English United States")]
		[DisplayName("UserLocale")]
		[Description("Choose the device profile's UserLocale. Default Value is 'English United States'")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(DynamicValuesEditor), typeof(PropertyValueEditor))]
		public String UserLocale { get; set; }
		[Category("Parameters")]
		[DefaultValue("we-pbt-hlog-sip")]
		[DisplayName("PhoneTemplateName")]
		[Description("Enter the device profile's PhoneTemplateName")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<String> PhoneTemplateName
		{ get; set; }
		[Category("Parameters")]
		[DefaultValue("we-softkey-default")]
		[DisplayName("SoftkeyTemplate Name")]
		[Description("Enter the device profile's SoftkeyTemplate")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<String> SoftkeyTemplate
		{ get; set; }
		[Category("Parameters")]
		[DisplayName("PhoneNumberMask")]
		[Description("PhoneNumberMask ")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<String> PhoneNumberMask
		{ get; set; }
		/// <summary>
		/// Entries pass through OverwriteCiscoSpeeddialAttributes before serialization, so the
		/// request carries that method's result, not this collection as edited.
		/// </summary>
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("SpeedDial")]
		[Description("Configure the speeddials for the line")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(SpeedDialParameterEditor), typeof(DialogPropertyValueEditor))]
		public ObservableCollection<CiscoSpeedDial> CiscoSpeedDialCollection
		{ get; set; }
		[Category("Parameters")]
		[DefaultValue("SIP")]
		[DisplayName("Protocol")]
		[Description("Enter the protocol")]
		[Browsable(true),ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<String> Protocol
		{ get; set; }
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("Display Caller Name")]
		[Description("Set this property to true if the caller name should be displayed")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
		public String CallInfoDisplayCallerName
		{ get; set; }
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("Display Caller Number")]
		[Description("Set this property to true if the caller number should be displayed")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
		public String CallInfoDisplayCallerNumber
		{ get; set; }
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("Display Redirected Number")]
		[Description("Set this property to true if the redirected number should be displayed")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
		public String CallInfoDisplayRedirectedNumber
		{ get; set; }
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("Display Dialed Number")]
		[Description("Set this property to true if the dialed number should be displayed")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
		public String CallInfoDisplayDialedNumber
		{ get; set; }
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("Protocol Side")]
		[Description("Enter the protocol side. Default values is 'User'")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<String> ProtocolSide
        { get; set; }
		/// <summary>
		/// Each pair becomes one child element named after Name and appended after all the fixed
		/// elements. A Value that parses as XML is nested as markup, and anything else is nested as
		/// text.
		/// </summary>
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("Other")]
		[Description("Specify other fields if needed. Only string and number values can be used")]
		[Browsable(true)]
		[Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
		public ObservableCollection<NameValuePair>
			parametersCollection
		{ get; set; }
		/// <summary>
		/// Must hold a CallManagerSession at run time, because Execute casts it directly and any
		/// other type fails the cast inside the try block.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Connection")]
		[Description("Cisco Call Manager Connection. The Output from Connect To Cisco Call Manager activity should be used as Input for this parameter.")]
		[DefaultValue("")]
		[RequiredArgument]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<Object>	Connection
		{ get; set; }
		/// <summary>
		/// Written as a dirn element carrying a uuid attribute. A blank value leaves the line
		/// without a dirn even though the argument is marked required.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Line UUID")]
		[Description("The UUID of the associated primary Line")]
		[DefaultValue("")]
		[RequiredArgument]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<String> LineUuid
		{ get; set; }

		/// <summary>
		/// Receives the response's InnerText on an OK status and an empty string on any other
		/// status. It is left unset when Enabled is not Yes or when an exception is caught.
		/// </summary>
		[Category("Read-Only Output")]
		[DefaultValue("")]
		[DisplayName("Output DeviceProfile UUID")]
		[Description("Outputs the UUID of the added DeviceProfile.")]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		public OutArgument<String> Output
		{ get; set; }

		/// <summary>
		/// The single entry point. It builds the whole request tree in memory, sends it once, and
		/// then maps the HTTP status to Output and tracking.
		/// </summary>
		protected override void Execute(NativeActivityContext context)
		{
			// Enabled is compared with the enum member's name as text, so any other value skips
			// the activity without touching Output.
			if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					// A null connection casts to null and then fails at Invoke, while a wrong type
					// fails right here. Both end up in the catch block below.
					CallManagerSession callManagerSession = (CallManagerSession)Connection.Get(context);
					// Only the outer element is created in CallManagerSession.ns. Every child
					// below is built from a plain name and so sits in no namespace.
					XElement xDeviceProfile = new XElement(CallManagerSession.ns + "addDeviceProfile");
					XElement xParentDeviceProfile = new XElement("deviceProfile");
					// The name comes first inside deviceProfile. The calls that follow fix the
					// serialized order of all other children, so reordering them reorders the
					// request.
					xParentDeviceProfile.Add( new XElement("name", DeviceProfileName.Get(context)));
					// The line is fully built, including speed dials and call-info display, before
					// it is wrapped and appended.
					XElement xphoneLine = BuildXPhoneLine(context);
					AppendXPhoneLine(xParentDeviceProfile, xphoneLine);
					AppendProfileDescription(context, xParentDeviceProfile);
					AppendProduct(context, xParentDeviceProfile);
					AppendDeviceProfileClass(context, xParentDeviceProfile);
					AppendProtocol(context, xParentDeviceProfile);
					AppendProtocolSide(context, xParentDeviceProfile);
					AppendPhoneButtonTemplate(context, xParentDeviceProfile);
					AppendSoftkeyTemplate(context, xParentDeviceProfile);
					AppendLoginUserId(context, xParentDeviceProfile);
					// From here to AppendCtiControlFlag every value is hard-coded apart from the
					// locale and the maximum-calls argument, so changing those settings needs a
					// code change, not a workflow edit.
					AppendServices(xParentDeviceProfile);
					AppendHoldMohAudioSource(xParentDeviceProfile);
					AppendMlpp(xParentDeviceProfile);
					AppendDndOption(xParentDeviceProfile);
					AppendDndRingSetting(xParentDeviceProfile);
					AppendUserLocale(xParentDeviceProfile);
					AppendMaximumCallNumber(context, xParentDeviceProfile);
					AppendCtiControlFlag(xParentDeviceProfile);
					// Extra parameters go in last, so a pair whose Name matches a fixed element
					// adds a second element of that name instead of replacing the first.
					AppendExtraParams(context, xParentDeviceProfile);
					xDeviceProfile.Add(xParentDeviceProfile);
					// Records the serialized request body before it is sent, whatever TrackOutputs
					// is set to.
					TrackData("Response", xDeviceProfile.ToString(), context);
					// Invoke returns the HTTP status together with the response body as text. The
					// body is parsed as XML only on the OK branch.
					KeyValuePair<System.Net.HttpStatusCode, string> result =  callManagerSession.Invoke(CallManagerSession.InvokeMethod.POST, xDeviceProfile);
                    

                    // Only an exact OK counts as success. Any other code, including other 2xx
                    // codes, goes down the failure branch.
                    if (result.Key == System.Net.HttpStatusCode.OK)
					{
						XmlDocument xmlDoc = new XmlDocument();
						// Clearing the resolver stops LoadXml from fetching external DTDs or
						// entities that the response might reference.
						xmlDoc.XmlResolver = null;
						xmlDoc.LoadXml(result.Value);

						if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
						{
							this.TrackData(string.Empty, "Device profile added successfully. UUID: " + xmlDoc.InnerText, context);
							this.TrackData("Response", xmlDoc.InnerText, context);

						}
						// InnerText joins all text nodes in the response, so Output equals the new
						// UUID only when the response holds no other text.
						Output.Set(context, xmlDoc.InnerText);
						return;
					}
					else
					{
						// A non-OK status is not treated as an error: it is tracked only when
						// TrackOutputs is Yes, and it never throws, even with StopOnError set to
						// Yes.
						if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
						{
							this.TrackData(string.Empty, "Add device profile failed", context);
							this.TrackData("Status Code", result.Key.ToString(), context);
							this.TrackData("Response", result.Value, context);
						}
						Output.Set(context, string.Empty);
					}
				}
				catch (Exception e)
				{
					// For example, an exception with message "x" and no inner exception yields: An
					// error has occurred. The error is "x". The full text of any inner exception
					// is appended on a new line.
					string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
					if (e.InnerException != null && e.InnerException.ToString().Length > 0)
					{
						message += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
					}
					this.TrackData(string.Empty, message, context);
					// The rethrown exception carries only the built message, not the original
					// exception object, so callers see a plain Exception type.
					if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(message);
					}
				}

			}
		}
		/// <summary>
		/// Hard-coded. Every profile created by this activity is sent with CTI control allowed.
		/// </summary>
		void AppendCtiControlFlag(XElement xmlData)
		{
			xmlData.Add(new XElement("allowCtiControlFlag", "true"));
		}
		/// <summary>
		/// Child order of the line: dirn, speeddials, busyTrigger, e164Mask, displayAscii, display,
		/// callInfoDisplay, label, index, associatedEndusers, with each optional part skipped when
		/// its value is blank.
		/// </summary>
		XElement BuildXPhoneLine(NativeActivityContext context)
		{
			XElement xPhoneLine = new XElement("line");
			AppendXLine(context, xPhoneLine);
			List<CiscoSpeedDial> CiscoSpeedDialCollectionOverwritten = OverwriteCiscoSpeeddialAttributes(context, CiscoSpeedDialCollection);
			AppendSpeedDials(xPhoneLine, CiscoSpeedDialCollectionOverwritten);
			AppendBusyTrigger(xPhoneLine);
			AppendPhoneNumberMask(context, xPhoneLine);
			AppendDisplayAsciiCallerId(context, xPhoneLine);
			AppendDisplayText(context, xPhoneLine);
			AppendCallInforDisplay(context, xPhoneLine);
			AppendLabel(context, xPhoneLine);
			AppendIndex(context, xPhoneLine);
			AppendAssociatedEnduser(context, xPhoneLine);
			return xPhoneLine;
		}
		/// <summary>
		/// The callInfoDisplay element is always added, even with no children. With the constructor
		/// defaults it holds callerName true, callerNumber false, redirectedNumber false and
		/// dialedNumber true, in that order.
		/// </summary>
		void AppendCallInforDisplay(NativeActivityContext context, XElement xPhoneLine)
		{
			XElement xCallInfoDisplay = new XElement("callInfoDisplay");
			if (!string.IsNullOrWhiteSpace(CallInfoDisplayCallerName))
			{
				xCallInfoDisplay.Add(new XElement("callerName", CallInfoDisplayCallerName));
			}
			if (!string.IsNullOrWhiteSpace(CallInfoDisplayCallerNumber))
			{
				xCallInfoDisplay.Add(new XElement("callerNumber", CallInfoDisplayCallerNumber));
			}
			if (!string.IsNullOrWhiteSpace(CallInfoDisplayRedirectedNumber))
			{
				xCallInfoDisplay.Add(new XElement("redirectedNumber", CallInfoDisplayRedirectedNumber));
			}
			if (!string.IsNullOrWhiteSpace(CallInfoDisplayDialedNumber))
			{
				xCallInfoDisplay.Add(new XElement("dialedNumber", CallInfoDisplayDialedNumber));
			}
			xPhoneLine.Add(xCallInfoDisplay);
		}
		/// <summary>
		/// Links the line to an existing directory number by UUID alone, with no pattern or
		/// partition sent.
		/// </summary>
		void AppendXLine(NativeActivityContext context, XElement xmlData)
		{

			if (!string.IsNullOrWhiteSpace(LineUuid.Get(context)))
			{
				xmlData.Add(new XElement("dirn", new XAttribute("uuid", LineUuid.Get(context))));

			}
		}
		/// <summary>
		/// Wraps the single line in a lines element, so a profile built here has exactly one line.
		/// </summary>
		void AppendXPhoneLine(XElement xmlData, XElement xPhoneLine)
		{
			XElement xLines = new XElement("lines");
			xLines.Add(xPhoneLine);
			xmlData.Add(xLines);
		}
		/// <summary>
		/// Like the other optional helpers, this evaluates the argument once for the blank test and
		/// again for the value.
		/// </summary>
		void AppendDisplayAsciiCallerId(NativeActivityContext context, XElement xmlData)
		{
			if (!string.IsNullOrWhiteSpace(DisplayAsciiCallerId.Get(context)))
			{
				xmlData.Add(new XElement("displayAscii", DisplayAsciiCallerId.Get(context)));

			}
		}
		void AppendDisplayText(NativeActivityContext context, XElement xmlData)
		{
			if (!string.IsNullOrWhiteSpace(Display.Get(context)))
			{
				xmlData.Add(new XElement("display", Display.Get(context)));

			}
		}
		void AppendIndex(NativeActivityContext context, XElement xmlData)
		{
			if (!string.IsNullOrWhiteSpace(Index.Get(context)))
			{
				xmlData.Add(new XElement("index", Index.Get(context)));

			}
		}
		void AppendLabel(NativeActivityContext context, XElement xmlData)
		{
			if (!string.IsNullOrWhiteSpace(LineTextLabel.Get(context)))
			{
				xmlData.Add(new XElement("label", LineTextLabel.Get(context)));
			}
		}
		void AppendPhoneNumberMask(NativeActivityContext context, XElement xmlData)
		{
			if (!string.IsNullOrWhiteSpace(PhoneNumberMask.Get(context)))
			{
				xmlData.Add(new XElement("e164Mask", PhoneNumberMask.Get(context)));

			}
		}
		/// <summary>
		/// All extra elements are built into a list first and added afterwards, so if building any
		/// of them throws, none are added and the exception reaches Execute's catch block.
		/// </summary>
		void AppendExtraParams(NativeActivityContext context, XElement xmlData)
		{

			var allParams = OverwriteAttribute(context, this.parametersCollection);
			System.Collections.Generic.List<XElement> parameters = new System.Collections.Generic.List<XElement>();
			foreach (NameValuePair line in allParams)
			{
                try
                {
                    // A Value such as <a>1</a> parses and yields <name><a>1</a></name>. A plain
                    // value such as Ring fails to parse and falls through to the catch.
                    XElement parsed = XElement.Parse(line.Value);
                    parameters.Add(new XElement(line.Name, parsed));
                }
                catch (Exception)
                {
                    // The fallback nests the value as text, so Ring becomes <name>Ring</name>, and
                    // a null Value gives an empty element. A Name that is not a valid XML name
                    // throws here as well and leaves this method.
                    parameters.Add(new XElement(line.Name, line.Value));
                }
            }
			foreach(XElement node in parameters)
			{
				xmlData.Add(node);
			}

		}
		/// <summary>
		/// When ProtocolSide is blank no protocolSide element is sent.
		/// </summary>
		void AppendProtocolSide(NativeActivityContext context, XElement requestXML)
		{
			if (!string.IsNullOrWhiteSpace(ProtocolSide.Get(context)))
			{
				requestXML.Add(new XElement("protocolSide", ProtocolSide.Get(context)));
			}
		}
		void AppendProtocol(NativeActivityContext context, XElement requestXML)
		{
			if (!string.IsNullOrWhiteSpace(Protocol.Get(context)))
			{
				requestXML.Add(new XElement("protocol", Protocol.Get(context)));
			}
		}
		void AppendDeviceProfileClass(NativeActivityContext context, XElement requestXML)
		{
			if (!string.IsNullOrWhiteSpace(DeviceProfileClass.Get(context)))
			{
				requestXML.Add(new XElement("class", DeviceProfileClass.Get(context)));
			}
		}
		void AppendProduct(NativeActivityContext context, XElement requestXML)
		{
			if (!string.IsNullOrWhiteSpace(Product.Get(context)))
			{
				requestXML.Add(new XElement("product", Product.Get(context)));
			}
		}
		void AppendProfileDescription(NativeActivityContext context, XElement requestXML)
		{
			if (!string.IsNullOrWhiteSpace(DeviceProfileDescription.Get(context)))
			{
				requestXML.Add(new XElement("description", DeviceProfileDescription.Get(context)));
			}
		}
		/// <summary>
		/// Always adds exactly one service, named Logout for both telecasterServiceName and name.
		/// </summary>
		void AppendServices(XElement requestXML)
		{
			XElement service = new XElement("services");
			XElement serviceName = new XElement("service");
			serviceName.Add(new XElement("telecasterServiceName", "Logout"));
			serviceName.Add(new XElement("name", "Logout"));
			service.Add(serviceName);
			requestXML.Add(service);
		}
		void AppendLoginUserId(NativeActivityContext context, XElement requestXML)
		{
			if (!string.IsNullOrWhiteSpace(UserId.Get(context)))
			{
				requestXML.Add(new XElement("loginUserId", UserId.Get(context)));
			}
		}
		/// <summary>
		/// Hard-coded audio source id 1 for user hold.
		/// </summary>
		void AppendHoldMohAudioSource(XElement requestXML)
		{
			requestXML.Add(new XElement("userHoldMohAudioSourceId", "1"));
		}
		void AppendPhoneButtonTemplate(NativeActivityContext context, XElement requestXML)
		{
			if (!string.IsNullOrWhiteSpace(PhoneTemplateName.Get(context)))
			{
				requestXML.Add(new XElement("phoneTemplateName", PhoneTemplateName.Get(context)));
			}
		}
		void AppendSoftkeyTemplate(NativeActivityContext context, XElement requestXML)
		{
			if (!string.IsNullOrWhiteSpace(SoftkeyTemplate.Get(context)))
			{
				requestXML.Add(new XElement("softkeyTemplateName", SoftkeyTemplate.Get(context)));
			}
		}
		/// <summary>
		/// A null or empty list adds nothing. A non-empty list whose entries are all skipped still
		/// adds an empty speeddials element.
		/// </summary>
		void AppendSpeedDials(XElement requestXML, List<CiscoSpeedDial> CiscoSpeedDialCollectionOverwritten)
		{
			if (CiscoSpeedDialCollectionOverwritten != null && CiscoSpeedDialCollectionOverwritten.Count > 0)
			{
				XElement speedDials = new XElement("speeddials");



				foreach (CiscoSpeedDial cssDefinition in CiscoSpeedDialCollectionOverwritten)
				{
					// An entry missing either a number or a label is dropped without any tracking.
					if (!string.IsNullOrWhiteSpace(cssDefinition.DirectoryNumber) && !string.IsNullOrWhiteSpace(cssDefinition.SpeedDialLabel))
					{

						// The index is tested through its ToString text, and that same value is
						// written unchanged as the speed dial's index.
						if (!string.IsNullOrWhiteSpace(cssDefinition.Index.ToString()))
						{
							XElement speedDial = new XElement("speedDial");
							speedDial.Add(new XElement("dirn", cssDefinition.DirectoryNumber));
							speedDial.Add(new XElement("label", cssDefinition.SpeedDialLabel));
							speedDial.Add(new XElement("index", cssDefinition.Index));
							speedDials.Add(speedDial);

						}
					}

				}
				// Added after the loop, so the speeddials element sits right after dirn in the
				// line.
				requestXML.Add(speedDials);
			}
		}
		/// <summary>
		/// An empty-string content serializes as an opening and closing tag pair rather than a
		/// self-closing tag. The same holds for dndRingSetting below.
		/// </summary>
		void AppendMlpp(XElement requestXML)
		{
			requestXML.Add(new XElement("mlppDomainId", string.Empty));
			requestXML.Add(new XElement("mlppIndicationStatus", "Default"));
			requestXML.Add(new XElement("preemption", "Default"));
		}
		void AppendDndOption(XElement requestXML)
		{
			
			requestXML.Add(new XElement("dndOption", "Use Common Phone Profile Setting"));
		}
		void AppendDndRingSetting(XElement requestXML)
		{
			requestXML.Add(new XElement("dndRingSetting", ""));
		}
		/// <summary>
		/// Reads the design-time property, so whitespace-only text would still be sent as the
		/// locale.
		/// </summary>
		void AppendUserLocale(XElement requestXML)
		{
			if (!string.IsNullOrEmpty(this.UserLocale))
			{
				requestXML.Add(new XElement("userLocale", this.UserLocale));
			}
		}
		/// <summary>
		/// Uses the same UserId as loginUserId, so the line's end-user association and the login
		/// user always match.
		/// </summary>
		void AppendAssociatedEnduser(NativeActivityContext context, XElement requestXML)
		{
			if (!string.IsNullOrWhiteSpace(UserId.Get(context)))
			{
				XElement endUsers = new XElement("associatedEndusers");
				endUsers.Add(new XElement("enduser", new XElement("userId", UserId.Get(context))));
				requestXML.Add(endUsers);
			}
		}
		/// <summary>
		/// Sent as the raw text of the argument with no numeric check, for example the default "4".
		/// </summary>
		void AppendMaximumCallNumber(NativeActivityContext context, XElement requestXML)
		{
			if (!string.IsNullOrWhiteSpace(MaximumNumberOfCalls.Get(context)))
			{
				requestXML.Add(new XElement("maxNumCalls", MaximumNumberOfCalls.Get(context)));
			}
		}
		/// <summary>
		/// Hard-coded busy trigger of 1 on the line.
		/// </summary>
		void AppendBusyTrigger(XElement requestXML)
		{
			requestXML.Add(new XElement("busyTrigger", "1"));
		}

	}


}

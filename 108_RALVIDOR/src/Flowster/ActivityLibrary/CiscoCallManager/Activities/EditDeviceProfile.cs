/*
 * Builds an updateDeviceProfile SOAP body from the activity's workflow arguments and sends it
 * through a CallManagerSession passed in as the Connection argument. Execute reads each argument
 * and adds an element only for values that are set. It then assembles an optional single line
 * block, guarded by three flags, and appends free-form name/value pairs from the Other collection.
 * The finished XElement is optionally tracked as text and posted with session.Invoke, and the HTTP
 * status decides the boolean Output. Any exception thrown along the way becomes a tracked message,
 * rethrown only when StopOnError is Yes.
 */
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    /// <summary>
    /// Workflow activity that edits an existing device profile; the attributes place it in the
    /// toolbox under the Cisco Call Manager tree and bind its designer surface.
    /// </summary>
    [Designer(typeof(EditDeviceProfileDesigner))]
    [DisplayName("Edit Device Profile")]
    [CustomDescription("Updates the specified device profile")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    public sealed class EditDeviceProfile : RALVIDORActivityBase
    {

        #region Properties
        /// <summary>
        /// Compared in Execute against TrueFalseEditor.TrueFalse.True.ToString(); only an exact
        /// match makes the built request body get tracked as "XML Result" before it is sent.
        /// </summary>
        [DefaultValue("")]
        [Category("Misc")]
        [DisplayName("Show XML Result")]
        [Description("Set this parameter to true in order to see the XML API request")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> ShowXML { get; set; }

        /// <summary>
        /// Always written as the name child of the request, even when it evaluates to null, in
        /// which case XElement produces an empty name element.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Enter the device profile's name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DeviceProfileName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Enter the device profile's description")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DeviceProfileDescription { get; set; }

        /// <summary>
        /// Only emitted when not blank; LoginUserUUID is consulted only when this has a value,
        /// because the uuid attribute hangs off the loginUserId element.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Login User Id")]
        [Description("Enter the login User Id")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LoginUserId { get; set; }

        /// <summary>
        /// Wrapped in braces before being set as the uuid attribute, so abc-123 becomes {abc-123};
        /// supply the bare value without braces.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Login User UUID")]
        [Description("Enter the login User UUID")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LoginUserUUID { get; set; }

        /// <summary>
        /// Must be non-null and zero or greater for the line block to be sent; a negative value
        /// such as -1 clears hasLis and the whole lines element is dropped.
        /// </summary>
        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Index")]
        [Description("Enter the line index")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> LineIndex { get; set; }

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

        /// <summary>
        /// Becomes the dirn uuid attribute, in braces, when not blank; on its own it does not get
        /// the lines element sent, which still needs index, pattern and partition name.
        /// </summary>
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

        /// <summary>
        /// Placed directly under the request body, not inside the line, even though Execute reads
        /// it while the line is being assembled.
        /// </summary>
        [DefaultValue("")]
        [Category("Misc")]
        [DisplayName("Phone Template Name")]
        [Description("Enter phone template name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PhoneTemplateName { get; set; }

        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Partition Name UUID")]
        [Description("Enter the partition name UUID")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LinePartitionNameUUID { get; set; }

        /// <summary>
        /// Together with LineIndex and LinePattern this decides whether the lines element is sent;
        /// when all three are set, LineMaxNumCalls and LineBusyTrigger become mandatory.
        /// </summary>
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

        /// <summary>
        /// Written as the e164Mask element of the line when not blank.
        /// </summary>
        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("El64Mask")]
        [Description("Enter the 64 Mask")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LineEl64Mask { get; set; }

        /// <summary>
        /// The same value fills both telecasterServiceName and name inside a single
        /// services/service element, so this argument sends exactly one service.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Telecaster Service Name")]
        [Description("Enter the telecaster service name e.g. 'logout'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TelecasterServiceName { get; set; }

        /// <summary>
        /// Sent as maxNumCalls when non-null; if it is null while LineIndex, LinePattern and
        /// LinePartitionName are all set, Execute throws before anything is sent.
        /// </summary>
        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Max Number of Calls")]
        [Description("Enter the max number of calls")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> LineMaxNumCalls { get; set; }

        [DefaultValue("")]
        [Category("Line")]
        [DisplayName("Busy Trigger")]
        [Description("Enter the busy trigger")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> LineBusyTrigger { get; set; }

        /// <summary>
        /// Uses the true/false editor but is inserted as element text as-is: any non-null string,
        /// including False or an empty string, adds a callerName element, and only null omits it.
        /// The three following caller-display arguments behave the same way.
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

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Product")]
        [Description("Enter the device profile's product")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Product { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Class")]
        [Description("Enter the device profile's class")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DeviceProfileClass { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Protocol")]
        [Description("Enter the protocol")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Protocol { get; set; }

        /// <summary>
        /// Sent as protocolSide only when not blank; this code substitutes no value when it is left
        /// empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Protocol Side")]
        [Description("Enter the protocol side. Default values is 'User'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ProtocolSide { get; set; }

        /// <summary>
        /// Free-form extra request elements, passed through OverwriteAttribute in Execute and
        /// appended after everything else in the body.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Other")]
        [Description("Specify other fields if needed. Only string and number values can be used")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; } = new ObservableCollection<NameValuePair>();

        /// <summary>
        /// Cast to CallManagerSession in Execute; any other object makes the cast throw, which
        /// lands in the catch block like other failures.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Cisco Call Manager Connection. The Output from Connect To Cisco Call Manager activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// Set to true only on an HTTP 200 response and to false on any other status; on the
        /// exception path it is not set at all.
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
        public EditDeviceProfile()
        {
            // Starts ShowXML at the False string so new instances do not track the request XML
            // unless the user switches it on.
            ShowXML = (InArgument<string>)TrueFalseEditor.TrueFalse.False.ToString();
        }
        #endregion
        #region Methods
        /// <summary>
        /// Runs when the activity is executed.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is inherited and compared as a string; any value other than Yes skips the
            // whole body, leaving Output unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Get the service
                    CallManagerSession session = (CallManagerSession)Connection.Get(context);

                    // Prepare the XML document
                    var soapBody = new XElement(CallManagerSession.ns + "updateDeviceProfile");
                    // Child elements are created without CallManagerSession.ns, so only the
                    // updateDeviceProfile root carries the namespace. Optional fields below are
                    // added only when not null, empty or whitespace, in the order they appear
                    // here.
                    soapBody.Add(new XElement("name", DeviceProfileName.Get(context)));
                    if (!String.IsNullOrWhiteSpace(DeviceProfileDescription.Get(context)))
                        soapBody.Add(new XElement("description", DeviceProfileDescription.Get(context)));
                    if (!String.IsNullOrWhiteSpace(Product.Get(context)))
                        soapBody.Add(new XElement("product", Product.Get(context)));
                    if (!String.IsNullOrWhiteSpace(DeviceProfileClass.Get(context)))
                        soapBody.Add(new XElement("class", DeviceProfileClass.Get(context)));
                    if (!String.IsNullOrWhiteSpace(Protocol.Get(context)))
                        soapBody.Add(new XElement("protocol", Protocol.Get(context)));
                    if (!String.IsNullOrWhiteSpace(ProtocolSide.Get(context)))
                        soapBody.Add(new XElement("protocolSide", ProtocolSide.Get(context)));
                    if (!String.IsNullOrWhiteSpace(LoginUserId.Get(context)))
                    {
                        var loginUserId = new XElement("loginUserId", LoginUserId.Get(context));
                        if (!String.IsNullOrWhiteSpace(LoginUserUUID.Get(context)))
                            loginUserId.Add(new XAttribute("uuid", "{" + LoginUserUUID.Get(context) + "}"));
                        soapBody.Add(loginUserId);
                    }
                    // The services block is built only when a service name is given; otherwise no
                    // services element is sent.
                    if (!String.IsNullOrWhiteSpace(TelecasterServiceName.Get(context)))
                    {
                        var services = new XElement("services");
                        var service = new XElement("service");
                        service.Add(new XElement("telecasterServiceName", TelecasterServiceName.Get(context)));
                        service.Add(new XElement("name", TelecasterServiceName.Get(context)));
                        services.Add(service);
                        soapBody.Add(services);
                    }

                    #region Prepare Lines                   
                    XElement line;
                    // All three flags start true and are cleared independently as pattern,
                    // partition name and index are checked; the lines element is attached only if
                    // none is cleared.
                    Boolean hasLis = true;
                    Boolean hasPattern = true;
                    Boolean hasRoutePartition = true;

                    var lines = new XElement("lines");
                    line = new XElement("line");
                    // The four callInfoDisplay children are built up front but attached only when
                    // their argument is non-null; a blank string still counts as set, unlike the
                    // whitespace tests used elsewhere.
                    var callInfoDisplay = new XElement("callInfoDisplay");
                    var callInfoDisplay_callerName = new XElement("callerName", LineCallerName.Get(context));
                    var callInfoDisplay_callerNumber = new XElement("callerNumber", LineCallNumber.Get(context));
                    var callInfoDisplay_redirectedNumber = new XElement("redirectedNumber", LineRedirectedNumber.Get(context));
                    var callInfoDisplay_dialedNumber = new XElement("dialedNumber", LineDialedNumber.Get(context));

                    if (LineCallerName.Get(context) != null)
                        callInfoDisplay.Add(callInfoDisplay_callerName);

                    if (LineCallNumber.Get(context) != null)
                        callInfoDisplay.Add(callInfoDisplay_callerNumber);

                    if (LineRedirectedNumber.Get(context) != null)
                        callInfoDisplay.Add(callInfoDisplay_redirectedNumber);

                    if (LineDialedNumber.Get(context) != null)
                        callInfoDisplay.Add(callInfoDisplay_dialedNumber);

                    // Adding here puts phoneTemplateName ahead of lines in the body, because lines
                    // is appended only after the line is complete.
                    if (!String.IsNullOrWhiteSpace(PhoneTemplateName.Get(context)))
                        soapBody.Add(new XElement("phoneTemplateName", PhoneTemplateName.Get(context)));

                    var dirn = new XElement("dirn");
                    if (!String.IsNullOrWhiteSpace(LineDirnUUID.Get(context)))
                        dirn.Add(new XAttribute("uuid", "{" + LineDirnUUID.Get(context) + "}"));
                    // Pattern and route partition sit inside dirn; a missing one clears its flag
                    // instead of failing, which later drops the lines element.
                    if (!String.IsNullOrWhiteSpace(LinePattern.Get(context)))
                    {
                        var pattern = new XElement("pattern", LinePattern.Get(context));
                        dirn.Add(pattern);
                    }
                    else
                        hasPattern = false;
                    if (!String.IsNullOrWhiteSpace(LinePartitionName.Get(context)))
                    {
                        var routePartitionName = new XElement("routePartitionName", LinePartitionName.Get(context));
                        if (!String.IsNullOrWhiteSpace(LinePartitionNameUUID.Get(context)))
                            routePartitionName.Add(new XAttribute("uuid", "{" + LinePartitionNameUUID.Get(context) + "}"));
                        dirn.Add(routePartitionName);
                    }
                    else
                        hasRoutePartition = false;

                    // Example: index 0 is accepted and sent as <index>0</index>, while null or -2
                    // clears hasLis.
                    if (LineIndex.Get(context) != null && LineIndex.Get(context) >= 0)
                        line.Add(new XElement("index", LineIndex.Get(context)));
                    else
                        hasLis = false;

                    if (!String.IsNullOrWhiteSpace(LineLabel.Get(context)))
                        line.Add(new XElement("label", LineLabel.Get(context)));

                    if (!String.IsNullOrWhiteSpace(LineDisplay.Get(context)))
                        line.Add(new XElement("display", LineDisplay.Get(context)));

                    if (!String.IsNullOrWhiteSpace(LineDisplayAscii.Get(context)))
                        line.Add(new XElement("displayAscii", LineDisplayAscii.Get(context)));

                    if (!String.IsNullOrWhiteSpace(LineEl64Mask.Get(context)))
                        line.Add(new XElement("e164Mask", LineEl64Mask.Get(context)));

                    // This check tests LineIndex only for null, so a negative index together with
                    // a pattern and a partition name still requires this value.
                    if (LineMaxNumCalls.Get(context) != null)
                        line.Add(new XElement("maxNumCalls", LineMaxNumCalls.Get(context)));
                    else
                        if (LineIndex.Get(context) != null && !String.IsNullOrWhiteSpace(LinePattern.Get(context)) && !String.IsNullOrWhiteSpace(LinePartitionName.Get(context)))
                        throw new Exception("Max Number of calls argument is required when line index, pattern and route partition are set");

                    // Same rule as maxNumCalls; the thrown Exception is caught by the outer
                    // handler and reported with the usual message.
                    if (LineBusyTrigger.Get(context) != null)
                        line.Add(new XElement("busyTrigger", LineBusyTrigger.Get(context)));
                    else
                        if (LineIndex.Get(context) != null && !String.IsNullOrWhiteSpace(LinePattern.Get(context)) && !String.IsNullOrWhiteSpace(LinePartitionName.Get(context)))
                        throw new Exception("Busy Trigger argument is required when line index, pattern and route partition are set");

                    // dirn and callInfoDisplay are always appended to the line, possibly empty,
                    // after the scalar line fields.
                    line.Add(dirn);
                    line.Add(callInfoDisplay);
                    lines.Add(line);

                    // With any of index, pattern or partition name missing, the lines element and
                    // every line setting, including the caller display options, are left out of
                    // the request without an error.
                    if (hasPattern && hasRoutePartition && hasLis)
                        soapBody.Add(lines);
                    #endregion

                    #region OverwriteAttribute

                    // Each item returned by OverwriteAttribute becomes a new child named
                    // item.Name. Its Value is first parsed as XML: <a>1</a> yields
                    // <Name><a>1</a></Name>, while plain text such as 5 makes XElement.Parse throw
                    // and falls back to <Name>5</Name>. XElement.Add appends, so a name matching
                    // an element built above produces a second element rather than replacing it.
                    foreach (var item in OverwriteAttribute(context, parametersCollection))
                        try
                        {
                            XElement newElement = XElement.Parse(item.Value);
                            soapBody.Add(new XElement(item.Name, newElement));
                            continue;

                        }
                        catch (Exception) { soapBody.Add(new XElement(item.Name, item.Value)); }

                    #endregion

                    // The XML is tracked before the call, so it is recorded even if Invoke then
                    // fails.
                    if (ShowXML.Get(context) == TrueFalseEditor.TrueFalse.True.ToString())
                        TrackData("XML Result", soapBody.ToString(),context);

                    // Invoke method
                    var result = session.Invoke(CallManagerSession.InvokeMethod.POST, soapBody);

                    // Set the output
                    if (result.Key == HttpStatusCode.OK)
                    {
                        // TrackOutputs is an inherited string switch; the outcome messages are
                        // tracked only when it is Yes, while Output is set regardless.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("", "Device profile updated successfully", context);
                            base.TrackData("Response", result.Value, context);
                        }
                        Output.Set(context, true);
                    }
                    else
                    {
                        // On a non-200 status the status name and raw response are tracked to show
                        // why the update did not succeed.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("", "Edit device profile failed", context);
                            base.TrackData("Status Code", result.Key.ToString(), context);
                            base.TrackData("Response", result.Value, context);
                        }
                        Output.Set(context, false);
                    }
                }
                catch (Exception ex)
                {
                    // Every failure inside the try, including the required-argument exceptions and
                    // a failed cast of Connection, is reported through this message with the
                    // exception text in quotes.
                    string message = "An error has occurred. The error is " + '"' + ex.Message.ToString() + '"';
                    // InnerException.ToString() includes its type and stack trace, so the appended
                    // detail can be long.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) //If there's an InnerException include it
                        message += "\nAdditional error info: " + '"' + ex.InnerException.ToString() + '"';
                    // The message is tracked unconditionally, independent of TrackOutputs.
                    base.TrackData("", message, context);
                    // When StopOnError is Yes, a new Exception carrying only the message text is
                    // thrown, without the original exception attached. Otherwise the activity
                    // completes normally with Output left unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new Exception(message);
                }
            }// if enabled
        }
        #endregion
    }
}

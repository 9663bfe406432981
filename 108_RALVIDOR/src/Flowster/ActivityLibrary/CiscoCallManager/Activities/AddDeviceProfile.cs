/*
 * Adds a device profile through a Cisco Call Manager session by building an addDeviceProfile XML
 * request from the activity's arguments and posting it. Execute reads each argument in turn and
 * adds its element only when it has a value; the line, directory number and call-info display
 * elements are nested into one lines block. Custom name/value pairs are appended last. The request
 * can be tracked as XML, and the HTTP status sets the boolean Output. Errors are tracked, and they
 * are rethrown only when the inherited StopOnError setting is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Xml.Linq;
using System.Collections.ObjectModel;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseEditor;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    /// <summary>
    /// These attributes place the activity under the Cisco Call Manager branch of the designer
    /// toolbox and link it to its own designer and icon resource.
    /// </summary>
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Device Profile")]
    [CustomDescription("Adds the specified device profile")]
    [Designer(typeof(Designers.AddDeviceProfileDesigner))]
    public sealed class AddDeviceProfile : RALVIDORActivityBase
    {

        /// <summary>
        /// The constructor sets defaults that Execute depends on: the custom parameter collection
        /// starts empty rather than null, and XML tracking starts switched off.
        /// </summary>
        public AddDeviceProfile()
        {
            parametersCollection = new ObservableCollection<NameValuePair>();
            // ShowXML holds the string form of the TrueFalse enum, so the default is the text of
            // TrueFalse.False, not a bool.
            ShowXML = ((InArgument<string>)(Convert.ToString(TrueFalse.False)));

        }


        /// <summary>
        /// Execute compares this value as a string with Convert.ToString(TrueFalse.True), so only
        /// that exact text turns on tracking of the request XML.
        /// </summary>
        [Category("Misc")]
        [DefaultValue("")]
        [DisplayName("Show XML Result")]
        [Description("Set this parameter to true in order to see the XML API request")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> ShowXML { get; set; }


        /// <summary>
        /// The name element is the one deviceProfile child written unconditionally, so an empty
        /// bound value still produces an empty name element.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("Name")]
        [Description("Enter the device profile's name")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> DeviceProfileName { get; set; }

        /// <summary>
        /// Although this is marked required, Execute writes loginUserId only when the value is
        /// non-blank.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("Login User Id")]
        [Description("Enter the login User Id")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> LoginUserId { get; set; }

        /// <summary>
        /// This is used only as a uuid attribute on loginUserId, so it is ignored when LoginUserId
        /// is blank.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Login User UUID")]
        [Description("Enter the login User UUID")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> LoginUserUUID { get; set; }


        /// <summary>
        /// The index element is added whenever this has a value, so an index of 0 is still sent;
        /// only null leaves it out.
        /// </summary>
        [Category("Line")]
        [DefaultValue("")]
        [DisplayName("Index")]
        [Description("Enter the line index")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<int?> LineIndex { get; set; }

        [Category("Line")]
        [DefaultValue("")]
        [DisplayName("Label")]
        [Description("Enter the line label")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> LineLabel { get; set; }

        [Category("Line")]
        [DefaultValue("")]
        [DisplayName("Display")]
        [Description("Enter the line display")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> LineDisplay { get; set; }

        /// <summary>
        /// This becomes the dirn uuid attribute wrapped in braces, e.g. abc is sent as {abc}.
        /// </summary>
        [Category("Line")]
        [DefaultValue("")]
        [DisplayName("Directory number UUID")]
        [Description("Enter the directory number UUID ")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> LineDirnUUID { get; set; }

        /// <summary>
        /// When non-blank, this becomes a pattern child inside dirn.
        /// </summary>
        [Category("Line")]
        [DefaultValue("")]
        [DisplayName("Pattern")]
        [Description("Enter the line pattern")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> LinePattern { get; set; }

        [Category("Misc")]
        [DefaultValue("")]
        [DisplayName("Phone Template Name")]
        [Description("Enter phone template name")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> PhoneTemplateName { get; set; }

        /// <summary>
        /// This is read only when LinePartitionName is non-blank, because it becomes an attribute
        /// on the routePartitionName element.
        /// </summary>
        [Category("Line")]
        [DefaultValue("")]
        [DisplayName("Partition Name UUID")]
        [Description("Enter the partition name UUID")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> LinePartitionNameUUID { get; set; }

        [Category("Line")]
        [DefaultValue("")]
        [DisplayName("Partition Name")]
        [Description("Enter the partition name")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> LinePartitionName { get; set; }


        [Category("Line")]
        [DefaultValue("")]
        [DisplayName("Display Ascii")]
        [Description("Enter the display ascii")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> LineDisplayAscii { get; set; }

        /// <summary>
        /// The value is written into an element named e164Mask, not El64Mask.
        /// </summary>
        [Category("Line")]
        [DefaultValue("")]
        [DisplayName("El64Mask")]
        [Description("Enter the 64 Mask")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> LineEl64Mask { get; set; }

        /// <summary>
        /// Like LineIndex, this is tested against null, so 0 is still sent as maxNumCalls.
        /// </summary>
        [Category("Line")]
        [DefaultValue("")]
        [DisplayName("Max Number of Calls")]
        [Description("Enter the max number of calls")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<int?> LineMaxNumCalls { get; set; }

        /// <summary>
        /// busyTrigger is added without a check, so a null value produces an empty busyTrigger
        /// element rather than no element.
        /// </summary>
        [Category("Line")]
        [DefaultValue("")]
        [DisplayName("Busy Trigger")]
        [Description("Enter the busy trigger")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<int?> LineBusyTrigger { get; set; }

        /// <summary>
        /// The four call-info settings below are added to callInfoDisplay whenever they are not
        /// null, so an empty string is still sent. The other string fields use a whitespace check
        /// instead.
        /// </summary>
        [Category("Line")]
        [DefaultValue("")]
        [DisplayName("Caller Name")]
        [Description("Set the caller name")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> LineCallerName { get; set; }

        [Category("Line")]
        [DefaultValue("")]
        [DisplayName("Caller Number")]
        [Description("Set the caller number")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> LineCallNumber { get; set; }

        [Category("Line")]
        [DefaultValue("")]
        [DisplayName("Redirected Number")]
        [Description("Set the line redirected number")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> LineRedirectedNumber { get; set; }

        [Category("Line")]
        [DefaultValue("")]
        [DisplayName("Dialed Number")]
        [Description("Set the line dialed number")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> LineDialedNumber { get; set; }





        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Description")]
        [Description("Enter the device profile's description")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> DeviceProfileDescription { get; set; }


        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Product")]
        [Description("Enter the device profile's product")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> Product { get; set; }

        /// <summary>
        /// The same value fills both telecasterServiceName and name in a single service entry.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("TelecasterServiceName")]
        [Description("Enter the TelecasterServiceName e.g. 'logout'")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> TelecasterServiceName { get; set; }


        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Class")]
        [Description("Enter the device profile's class e.g. 'Device Profile'")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> DeviceProfileClass { get; set; }

        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Protocol")]
        [Description("Enter the protocol")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> Protocol { get; set; }

        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Protocol Side")]
        [Description("Enter the protocol side. Default values is 'User'")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> ProtocolSide { get; set; }

        /// <summary>
        /// Each pair passes through OverwriteAttribute before use. Its value is tried as XML first
        /// and falls back to plain text.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Other")]
        [Description("Specify other fields if needed. Only string and number values can be used")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }

        /// <summary>
        /// Execute casts this to CallManagerSession. Any other object type throws, and that error
        /// is handled by the outer catch like any other failure.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Connection")]
        [Description("Cisco Call Manager Connection. The Output from Connect To Cisco Call Manager activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [RequiredArgument]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// This is true only for an HTTP 200 response and false for any other status. It is not set
        /// when Enabled is not Yes or when an exception is caught.
        /// </summary>
        [Category("Read-Only Output")]
        [DefaultValue("")]
        [DisplayName("Output Result")]
        [Description("Outputs the status of the operation. 'True' if succeeded, otherwise 'False'")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<bool> Output { get; set; }


        /// <summary>
        /// The request is built in a fixed order: the profile fields first, then services, then
        /// lines, and finally the custom parameters. After that the request is posted.
        /// </summary>
        protected override void Execute(System.Activities.NativeActivityContext context)
        {
            // When the activity is not enabled, nothing is sent and no output is assigned.
            if (Enabled == Convert.ToString(YesNo.Yes))
            {
                try
                {
                    // Reading the session first means a missing or wrong connection fails before
                    // any XML is built.
                    CallManagerSession Session = (CallManagerSession)Connection.Get(context);
                    // Only the root element carries the session namespace. All child elements
                    // below are created without a namespace.
                    XElement addDeviceProfile = new XElement(CallManagerSession.ns + "addDeviceProfile");

                    XElement deviceProfile = new XElement("deviceProfile", new XElement("name", DeviceProfileName.Get(context)));
                    // Each optional argument is read twice, once for the blank check and once for
                    // the value.
                    if (!string.IsNullOrWhiteSpace(DeviceProfileDescription.Get(context)))
                    {
                        deviceProfile.Add(new XElement("description", DeviceProfileDescription.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(Product.Get(context)))
                    {
                        deviceProfile.Add(new XElement("product", Product.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(DeviceProfileClass.Get(context)))
                    {
                        deviceProfile.Add(new XElement("class", DeviceProfileClass.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(Protocol.Get(context)))
                    {
                        deviceProfile.Add(new XElement("protocol", Protocol.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(ProtocolSide.Get(context)))
                    {
                        deviceProfile.Add(new XElement("protocolSide", ProtocolSide.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(PhoneTemplateName.Get(context)))
                    {
                        deviceProfile.Add(new XElement("phoneTemplateName", PhoneTemplateName.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(LoginUserId.Get(context)))
                    {
                        XElement loginUserId = new XElement("loginUserId", LoginUserId.Get(context));
                        if (!string.IsNullOrWhiteSpace(LoginUserUUID.Get(context)))
                        {
                            // Braces are added around the UUID here, so callers should supply the
                            // bare value.
                            loginUserId.Add(new XAttribute("uuid", "{" + LoginUserUUID.Get(context) + "}"));
                        }
                        deviceProfile.Add(loginUserId);
                    }

                    //lines
                    XElement lines = new XElement("lines");
                    // Only one line is ever built, and all Line category arguments feed into it.
                    XElement line = new XElement("line");

                    //callInfoDisplay
                    XElement callInfoDisplay = new XElement("callInfoDisplay");
                    // All four elements are created up front, but each one is attached below only
                    // if its source value is not null.
                    XElement callerName = new XElement("callerName", LineCallerName.Get(context));
                    XElement callerNumber = new XElement("callerNumber", LineCallNumber.Get(context));
                    XElement redirectedNumber = new XElement("redirectedNumber", LineRedirectedNumber.Get(context));
                    XElement dialedNumber = new XElement("dialedNumber", LineDialedNumber.Get(context));
                    if (LineCallerName.Get(context) != null)
                    {
                        callInfoDisplay.Add(callerName);
                    }
                    if (LineCallNumber.Get(context) != null)
                    {
                        callInfoDisplay.Add(callerNumber);
                    }
                    if (LineRedirectedNumber.Get(context) != null)
                    {
                        callInfoDisplay.Add(redirectedNumber);
                    }
                    if (LineDialedNumber.Get(context) != null)
                    {
                        callInfoDisplay.Add(dialedNumber);
                    }

                    //dirn
                    XElement dirn = new XElement("dirn");
                    // The dirn element is always attached to the line, even when none of its parts
                    // are set, in which case it stays empty.
                    if (!string.IsNullOrWhiteSpace(LineDirnUUID.Get(context)))
                    {
                        dirn.Add(new XAttribute("uuid", "{" + LineDirnUUID.Get(context) + "}")); 
                    }
                    if (!string.IsNullOrWhiteSpace(LinePattern.Get(context)))
                    {
                        XElement pattern = new XElement("pattern", LinePattern.Get(context));
                        dirn.Add(pattern);
                    }

                    if (!string.IsNullOrWhiteSpace(LinePartitionName.Get(context)))
                    {
                        XElement routePartitionName = new XElement("routePartitionName", LinePartitionName.Get(context));
                        // The UUID attribute is attached to routePartitionName only, so a UUID
                        // without a partition name is dropped.
                        if (!string.IsNullOrWhiteSpace(LinePartitionNameUUID.Get(context)))
                        {
                            routePartitionName.Add(new XAttribute("uuid", "{" + LinePartitionNameUUID.Get(context) + "}"));
                        }
                        dirn.Add(routePartitionName);
                    }



                    if (LineIndex.Get(context) != null)
                    {
                        line.Add(new XElement("index", LineIndex.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(LineLabel.Get(context)))
                    {
                        line.Add(new XElement("label", LineLabel.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(LineDisplay.Get(context)))
                    {
                        line.Add(new XElement("display", LineDisplay.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(LineDisplayAscii.Get(context)))
                    {
                        line.Add(new XElement("displayAscii", LineDisplayAscii.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(LineEl64Mask.Get(context)))
                    {
                        line.Add(new XElement("e164Mask", LineEl64Mask.Get(context)));
                    }

                    //services
                    if (!string.IsNullOrWhiteSpace(TelecasterServiceName.Get(context)))
                    {
                        XElement services = new XElement("services");
                        XElement service = new XElement("service");
                        service.Add(new XElement("telecasterServiceName", TelecasterServiceName.Get(context)));
                        service.Add(new XElement("name", TelecasterServiceName.Get(context)));
                        services.Add(service);
                        deviceProfile.Add(services);
                    }

                    //inside line
                    if (LineMaxNumCalls.Get(context) != null)
                    {
                        line.Add(new XElement("maxNumCalls", LineMaxNumCalls.Get(context)));
                    }
                    // Because busyTrigger and dirn are added after maxNumCalls, the line's
                    // children follow index, label, display, displayAscii, e164Mask, maxNumCalls,
                    // busyTrigger, dirn, callInfoDisplay.
                    line.Add(new XElement("busyTrigger", LineBusyTrigger.Get(context)));
                    line.Add(dirn);
                    // callInfoDisplay is attached even when empty, which yields an empty
                    // callInfoDisplay element.
                    line.Add(callInfoDisplay);

                    lines.Add(line);
                    // lines follows every fixed field and services, and it comes before the custom
                    // parameters.
                    deviceProfile.Add(lines);
                    



                    //parse custom params
                    foreach (NameValuePair parameter in OverwriteAttribute(context, parametersCollection))
                    {
                        try
                        {
                            // A value such as <x>1</x> is nested as an XML child. A value such as
                            // 42 fails to parse and is handled in the catch below.
                            XElement resourceXML = XElement.Parse(parameter.Value);
                            deviceProfile.Add(new XElement(parameter.Name, resourceXML));
                        }
                        catch (Exception)
                        {
                            // The value is added here as text, and XElement escapes it. If the
                            // parameter name is not a valid XML name, this line throws, and that
                            // exception reaches the outer catch.
                            deviceProfile.Add(new XElement(parameter.Name, parameter.Value));
                        }
                    }

                    // The profile is attached only after every child is in place, so the tracked
                    // XML and the posted request are the same complete tree.
                    addDeviceProfile.Add(deviceProfile);

                    if (ShowXML.Get(context) == Convert.ToString(TrueFalse.True))
                    {
                        // The request is tracked before it is sent, so it shows up even if the
                        // call then fails.
                        TrackData("XML Result", addDeviceProfile.ToString(), context);
                    }
                    // Invoke returns the HTTP status as the key and the response body as the
                    // value; both are used below.
                    KeyValuePair<HttpStatusCode, string> result = Session.Invoke(CallManagerSession.InvokeMethod.POST, addDeviceProfile);
                    if (result.Key == HttpStatusCode.OK)
                    {
                        // Success and failure details are tracked only when TrackOutputs is Yes,
                        // but Output is set in either case.
                        if (TrackOutputs == Convert.ToString(YesNo.Yes))
                        {
                            TrackData("", "Device profile added successfully", context);
                            TrackData("Response", result.Value, context);
                        }
                        Output.Set(context, true);
                    } //if
                    else
                    {
                        if (TrackOutputs == Convert.ToString(YesNo.Yes))
                        {
                            TrackData("", "Add device profile failed", context);
                            // The status code is tracked by its enum name, e.g.
                            // InternalServerError rather than 500.
                            TrackData("Status Code", result.Key.ToString(), context);
                            TrackData("Response", result.Value, context);
                        }
                        Output.Set(context, false);
                    }//else
                }
                catch (Exception exc)
                {
                    // The message quotes the exception text. If there is an inner exception, its
                    // full ToString output is appended on a new line.
                    string messageToShow = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        messageToShow = messageToShow + "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }
                    TrackData("", messageToShow, context);
                    // With StopOnError set to Yes, the message is rethrown as a new Exception so
                    // the workflow faults. Otherwise execution carries on and Output stays unset.
                    if (StopOnError == Convert.ToString(YesNo.Yes))
                    {
                        throw new Exception(messageToShow);
                    }
                } //catch
            }// if (Enabled == Convert.ToString(YesNo.Yes))
        }//Execute
    }//AddDeviceProfile
}//RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities

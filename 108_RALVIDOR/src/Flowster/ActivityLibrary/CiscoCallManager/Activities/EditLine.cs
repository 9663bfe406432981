/*
 * Builds an updateLine XML request for a Cisco Call Manager line from this workflow activity's
 * arguments and sends it over the session passed in as Connection. Execute reads each argument and
 * adds an element only for non-blank values. It repeats the forwarding settings across nine
 * callForward blocks, appends the free-form name/value pairs last, then posts the body. An HTTP OK
 * reply sets Output to true and any other status sets it to false; exceptions are reported through
 * TrackData and rethrown only when StopOnError is Yes. Nothing runs unless Enabled is Yes, and the
 * ComponentModel attributes on each property drive the designer's grouping and editors.
 */
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    /// <summary>
    /// Edit A Line
    /// </summary>
    [Designer(typeof(EditLineDesigner))]
	[DisplayName("Edit Line")]
    [CustomDescription("Updates the specified line")]
	[ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
	[ShowInToolbox(true)]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
	public sealed class EditLine : RALVIDORActivityBase
	{
        /// <summary>
        /// Seeds the two members that need a value before the designer or Execute touches them;
        /// every other argument starts unset and is treated as blank at run time.
        /// </summary>
        public EditLine()
        {
            // Starts with an empty collection so the Other editor has a list to add to, and
            // Execute gets no extra elements unless entries are added.
            parametersCollection = new ObservableCollection<NameValuePair>();
            // The default is the editor's False value as a string, so the request is not passed to
            // TrackData unless the user switches it to the exact text True.
            ShowXML = new InArgument<string>(TrueFalseEditor.TrueFalse.False.ToString());
        }
        #region ShowXML
        /// <summary>
        /// Whether the XML API request is shown
        /// </summary>
        [DefaultValue("")]
		[Category("Misc")]
		[DisplayName("Show XML Result")]
		[Description("Set this parameter to true in order to see the XML API request")]
		[Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> ShowXML { get; set; }
        #endregion
        #region LinePattern
        /// <summary>
        /// The Line's Pattern
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Line Pattern")]
        [Description("Enter the new line's pattern")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LinePattern { get; set; }
        #endregion
        #region Description
        /// <summary>
        /// The Line's Description
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Enter the description")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Description { get; set; }
        #endregion
        #region ForwardToVoiceEmail
        /// <summary>
        /// Forward to voice email feature
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Forward to voice Email")]
        [Description("Enable the Forward To Voice Email")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ForwardToVoiceEmail { get; set; }
        #endregion
        #region SearchSpaceName
        /// <summary>
        /// Search space name
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Search Space Name")]
        [Description("Enter the Search Space Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SearchSpaceName { get; set; }
        #endregion
        #region SearchSpaceNameUUID
        /// <summary>
        /// UUID of the search space name
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Search Space UUID")]
        [Description("Enter the Search Space UUID")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SearchSpaceNameUUID { get; set; }
        #endregion
        #region CallPickupGroupName
        /// <summary>
        /// Call pickup group name
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Call Pickup Group Name")]
        [Description("Enter the Call Pickup Group Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CallPickupGroupName { get; set; }
        #endregion
        #region CallPickupGroupUUID
        /// <summary>
        /// UUID of the call pickup group name
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Call Pickup Group UUID")]
        [Description("Enter the Call Pickup Group UUID")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CallPickupGroupUUID { get; set; }
        #endregion
        #region AlertName
        /// <summary>
        /// alert name
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Alert Name")]
        [Description("Enter the alert name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AlertName { get; set; }
        #endregion
        #region ShareLineAppearanceCssName
        /// <summary>
        /// share line appearance css name
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Share Line Appearance Css Name")]
        [Description("Enter the Share Line Appearance Css Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ShareLineAppearanceCssName { get; set; }
        #endregion
        #region ShareLineAppearanceCssUUID
        /// <summary>
        /// share line appearance css UUID
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Share Line Appearance Css UUID")]
        [Description("Enter the Share Line Appearance Css UUID")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ShareLineAppearanceCssUUID { get; set; }
        #endregion
        #region Destination
        /// <summary>
        /// destination parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Destination")]
        [Description("Enter the destination")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Destination { get; set; }
        #endregion
        #region LineUuid
        /// <summary>
        /// LineUuid
        /// </summary>
        /// <remarks>
        /// Line uuid of the Line to be updated. Do not join {}
        /// </remarks>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Line Uuid")]
        [Description("Enter the uuid for the line to be edited")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LineUuid { get; set; }
        #endregion
        #region NewRoutePartitionName
        /// <summary>
        /// The Line's route Partition Name
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Route Partition Name")]
        [Description("Enter the new route partition name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NewRoutePartitionName { get; set; }
        #endregion
        #region ExternalCallControlProfile
        /// <summary>
        /// The Line's External Call Control Profile
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("External Call Control Profile")]
        [Description("Enter the external call control profile")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ExternalCallControlProfile { get; set; }
        #endregion
        #region VoiceMailProfileName
        /// <summary>
        /// The Line's Voice Mail Profile Name
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Voice Mail Profile Name")]
        [Description("Enter the voice mail profile name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VoiceMailProfileName { get; set; }
        #endregion
        #region Duration
        /// <summary>
        /// Duration parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Duration")]
        [Description("Enter the duration for no answer forward")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Duration { get; set; }
        #endregion
        #region Active
        /// <summary>
        /// Active parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Active")]
        [Description("Specify whether the line to be active or not. Default value is 'true'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string Active { get; set; }
        #endregion
        #region Others
        /// <summary>
        /// specify other fields
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Other")]
        [Description("Specify other fields if needed. Only string and number values can be used")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }
        #endregion
        //input
        #region Credentials
        /// <summary>
        /// The credentials used for the request.
        /// </summary>
        /// <remarks>
        /// Input CiscoCallManager.
        /// </remarks>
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
        //output
        #region Output
        /// <summary>
        /// The output from the request
        /// </summary>
        /// <remarks>
        /// Output bool.
        /// </remarks>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the status of the operation. 'True' if succeeded, otherwise 'False'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        #endregion
        /// <summary>
        /// Executes any code for this object
        /// </summary>
        /// <param name="context">An object that defines core execution for custom activities</param>
        /// <exception cref="Exception">Any exception that this object encounters</exception>
        #region Execute
        protected override void Execute(NativeActivityContext context)
		{
            // Enabled is compared as a string against the Yes value. With any other value the
            // whole method is skipped, no request is sent and Output is never assigned.
            if (Enabled == YesNo.Yes.ToString())
            {
                // Everything that can fail, from the cast to the network call, sits in this try so
                // a single catch can decide whether to stop the workflow.
                try
                {
                    // A Connection value of another type throws InvalidCastException here, and a
                    // null value fails later at Invoke; both end in the catch below.
                    CallManagerSession connection = (CallManagerSession)Connection.Get(context);

                    // Only the root carries the session's namespace. The child elements below are
                    // created with plain names, so they sit in no namespace.
                    XElement bodyIn = new XElement(CallManagerSession.ns + "updateLine");
                    // The line uuid is written exactly as entered, while the uuids further down
                    // are wrapped in braces. A value of ABC stays ABC here but would become {ABC}
                    // in those attributes.
                    if (!string.IsNullOrWhiteSpace(LineUuid.Get(context)))
                    {
                        bodyIn.Add(new XAttribute("uuid", LineUuid.Get(context)));
                    }
                    // Each optional field follows the same rule: null, empty or whitespace-only
                    // input leaves the element out, so the server receives no value for it.
                    if (!string.IsNullOrWhiteSpace(LinePattern.Get(context)))
						bodyIn.Add(new XElement("pattern", LinePattern.Get(context)));
					if (!string.IsNullOrWhiteSpace(Description.Get(context)))
						bodyIn.Add(new XElement("description", Description.Get(context)));
                    if (!string.IsNullOrWhiteSpace(NewRoutePartitionName.Get(context)))
						bodyIn.Add(new XElement("routePartitionName", NewRoutePartitionName.Get(context)));
					if (!string.IsNullOrWhiteSpace(ExternalCallControlProfile.Get(context)))
						bodyIn.Add(new XElement("externalCallControlProfile", ExternalCallControlProfile.Get(context)));
					if (!string.IsNullOrWhiteSpace(VoiceMailProfileName.Get(context)))
						bodyIn.Add(new XElement("voiceMailProfileName", VoiceMailProfileName.Get(context)));
                    // Active is a plain string property rather than an InArgument, so it is read
                    // without the context.
                    if (!string.IsNullOrWhiteSpace(Active))
                        bodyIn.Add(new XElement("active", Active==TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString()));
                    // The forwarding value is placed as raw text, not converted to a bool like
                    // Active. This element and the two below are built once and reused in every
                    // forwarding block.
                    XElement ForwardToVoiceMail = new XElement("forwardToVoiceMail", ForwardToVoiceEmail.Get(context));
                    XElement callingSearchSpaceName = new XElement("callingSearchSpaceName", SearchSpaceName.Get(context));
                    // A search space uuid without a name is dropped, because this element is added
                    // to the blocks only when SearchSpaceName is non-blank.
                    if (!string.IsNullOrWhiteSpace(SearchSpaceNameUUID.Get(context)))
                    {
                        // The braces are added here, so the uuid should be entered without them.
                        // For example, 1234 is sent as {1234}.
                        callingSearchSpaceName.Add(new XAttribute("uuid", "{" + SearchSpaceNameUUID.Get(context) + "}"));
                    }
                    // Destination is added to every block unconditionally, so each of the nine
                    // blocks carries a destination element, which is empty when the argument is
                    // blank.
                    XElement destination = new XElement("destination", Destination.Get(context));
                    // These nine suffixes produce the element names callForwardAll through
                    // callForwardNotRegisteredInt. The loop below builds one block per suffix in
                    // this order.
                    List<string> callForwardTypes = new List<string>();
                    callForwardTypes.Add("All");
                    callForwardTypes.Add("Busy");
                    callForwardTypes.Add("BusyInt");
                    callForwardTypes.Add("NoAnswer");
                    callForwardTypes.Add("NoAnswerInt");
                    callForwardTypes.Add("NoCoverage");
                    callForwardTypes.Add("NoCoverageInt");
                    callForwardTypes.Add("NotRegistered");
                    callForwardTypes.Add("NotRegisteredInt");
                    // A block is emitted for every type even when all forwarding inputs are blank;
                    // it then holds only the empty destination.
                    foreach(string type in callForwardTypes)
                    {
                        XElement callForwardType = new XElement("callForward" + type);
                        if (!string.IsNullOrWhiteSpace(ForwardToVoiceEmail.Get(context)))
                        {
                            // Adding an element that already has a parent makes LINQ to XML copy
                            // it. The first block receives the original and each later block
                            // receives its own copy with the same content.
                            callForwardType.Add(ForwardToVoiceMail);
                        }
                        if (!string.IsNullOrWhiteSpace(SearchSpaceName.Get(context)))
                        {
                            callForwardType.Add(callingSearchSpaceName);
                        }
                        callForwardType.Add(destination);
                        // Only NoAnswer and NoAnswerInt match this prefix; NoCoverage and
                        // NotRegistered do not. Those two blocks are the only ones that get a
                        // duration, and only when Duration is non-blank.
                        if (type.StartsWith("NoAnswer")&&!string.IsNullOrWhiteSpace(Duration.Get(context)))
                        {
                            XElement duration = new XElement("duration", Duration.Get(context));
                            callForwardType.Add(duration);
                        }
                        bodyIn.Add(callForwardType);
                    }
                    // The alert name and the other two elements below are built before their
                    // checks. They reach the body only if their guarding value is non-blank.
                    XElement AlertingName = new XElement("alertingName", AlertName.Get(context));
                    XElement AsciiAlertingName = new XElement("asciiAlertingName", AlertName.Get(context));
                    // The local variable shares the property's name, so this. is needed to reach
                    // the argument; without it, the local itself would be referenced.
                    XElement ShareLineAppearanceCssName = new XElement("shareLineAppearanceCssName", this.ShareLineAppearanceCssName.Get(context));
                    XElement CallPickupGroupName = new XElement("callPickupGroupName", this.CallPickupGroupName.Get(context));
                    if (!string.IsNullOrWhiteSpace(AlertName.Get(context)))
                    {
                        // The same alert text fills both alertingName and asciiAlertingName; there
                        // is no separate input for the ASCII form.
                        bodyIn.Add(AlertingName);
                        bodyIn.Add(AsciiAlertingName);
                    }
                    if (!string.IsNullOrWhiteSpace(this.ShareLineAppearanceCssName.Get(context)))
                    {
                        // As with the search space, a uuid is attached only when its name is
                        // present; a uuid entered without a name is ignored.
                        if (!string.IsNullOrWhiteSpace(ShareLineAppearanceCssUUID.Get(context)))
                        {
                            ShareLineAppearanceCssName.Add(new XAttribute("uuid", "{" + ShareLineAppearanceCssUUID.Get(context) + "}"));
                        }
                        bodyIn.Add(ShareLineAppearanceCssName);
                    }
                    // The call pickup group follows the same pattern: the element is included only
                    // for a non-blank name, and the uuid is braced and optional.
                    if (!string.IsNullOrWhiteSpace(this.CallPickupGroupName.Get(context)))
                    {
                        if (!string.IsNullOrWhiteSpace(CallPickupGroupUUID.Get(context)))
                        {
                            CallPickupGroupName.Add(new XAttribute("uuid", "{" + CallPickupGroupUUID.Get(context) + "}"));
                        }
                        bodyIn.Add(CallPickupGroupName);
                    }
                    // Custom entries are appended after all built-in elements, so an entry that
                    // reuses a built-in name adds a second element rather than replacing the
                    // first.
                    foreach (NameValuePair entry in OverwriteAttribute(context, parametersCollection))
                    {
                        try
                        {
                            // A value that parses as one XML element is nested as a child. For
                            // example, Name x and Value <y>1</y> give <x><y>1</y></x>.
                            XElement parameter = XElement.Parse(entry.Value);
                            bodyIn.Add(new XElement(entry.Name, parameter));
                        }
                        catch (Exception)
                        {
                            // Values that are not well-formed XML, such as 42 or text with two
                            // root elements, become escaped text content, giving <x>42</x>. An
                            // entry name that is not a valid XML name throws again here and ends
                            // in the outer catch.
                            bodyIn.Add(new XElement(entry.Name, entry.Value));
                        }
                    }
                    // The comparison is exact and case-sensitive, so only the editor's True text
                    // passes the body to TrackData. The body is passed before it is sent, so a
                    // failing request can still be inspected.
                    if (ShowXML.Get(context) == TrueFalseEditor.TrueFalse.True.ToString())
                    {
                        TrackData("XML Result", bodyIn.ToString(), context);
                    }
                    // Invoke returns the HTTP status paired with the response text. Only the
                    // status decides the result below.
                    KeyValuePair<HttpStatusCode,string> reply = connection.Invoke(CallManagerSession.InvokeMethod.POST, bodyIn);
                    // Only 200 OK counts as success. Other success codes, such as 201 or 204, take
                    // the failure branch.
                    if(reply.Key == HttpStatusCode.OK)
                    {
                        // TrackOutputs affects only what is passed to TrackData; Output is set
                        // either way.
                        if (TrackOutputs == YesNo.Yes.ToString())
                        {
                            TrackData("", "Line updated successfully", context);
                            TrackData("Response", reply.Value, context);
                        }
                        Output.Set(context, true);
                    }
                    else
                    {
                        // A non-OK status is not an exception, so it sets Output to false without
                        // reaching the catch. StopOnError therefore never halts the workflow for a
                        // rejected request.
                        if (TrackOutputs == YesNo.Yes.ToString())
                        {
                            TrackData("", "Edit line failed", context);
                            TrackData("Status Code", reply.Key.ToString(), context);
                            TrackData("Response", reply.Value, context);
                        }
                        Output.Set(context, false);
                    }
                }
                catch (Exception e)
                {
                    // Any exception thrown in the try, including cast, XML-name and Invoke
                    // failures, is turned into one message string here.
                    string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    // The inner exception's ToString carries its type, message and stack trace, so
                    // the added text can be long.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", errorMessage, context);
                    // When StopOnError is not Yes, the error is only passed to TrackData and the
                    // workflow continues with Output left unassigned.
                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        // The rethrow is a plain Exception carrying the combined message. The
                        // original exception type is not passed on, so callers can match only on
                        // the text.
                        throw new Exception(errorMessage);
                    }
                }
            }
		}
        #endregion
    }
}

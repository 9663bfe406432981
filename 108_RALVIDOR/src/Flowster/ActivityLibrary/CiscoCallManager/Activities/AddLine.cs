/*
 * Builds an addLine XML request for a Cisco Call Manager session from the activity's arguments and
 * reports whether the server accepted it. When the workflow runs the activity, Execute reads each
 * argument from the context and adds an element to a line element only for the values that are
 * set. It copies the same forwarding settings into nine callForward elements, appends the
 * free-form Other pairs, and posts the result through the session taken from Connection. The HTTP
 * status decides the boolean Output, and the flags inherited from the base class decide what is
 * tracked and whether errors are rethrown.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor;
using System.Linq;
using System.Net;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    /// <summary>
    /// Places the activity in the toolbox tree under the Cisco Call Manager path and attaches the
    /// custom designer; the property attributes below only shape how each value is edited at design
    /// time.
    /// </summary>
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Line")]
    [CustomDescriptionAttribute("Adds the specified line")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(AddLineDesigner))]
    public sealed class AddLine : RALVIDORActivityBase
    {
        /// <summary>
        /// Sets the defaults a new instance starts with: Active as the text form of TrueFalse.True,
        /// an empty Other collection so Execute can iterate it without a null check, and a literal
        /// profile name that converts implicitly to an InArgument.
        /// </summary>
        public AddLine()
        {
            Active = TrueFalse.True.ToString();
            parametersCollection = new ObservableCollection<NameValuePair>();
            ExternalCallControlProfile = "ECCP2";
        }

        /// <summary>
        /// Pattern is the only child written unconditionally; if it evaluates to null the pattern
        /// element is still emitted, just empty.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Line Pattern")]
        [Description("Enter the new line's pattern")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LinePattern { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Enter the description")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Description { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Route Partition Name")]
        [Description("Enter the route partition name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RoutePartitionName { get; set; }

        /// <summary>
        /// The text chosen here is copied unchanged into every one of the nine callForward
        /// elements, not into the line itself.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Forward to voice Email")]
        [Description("Enable the Forward To Voice Email")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(TrueFalseEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ForwardToVoiceEmail { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Search Space Name")]
        [Description("Enter the Search Space Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SearchSpaceName { get; set; }

        /// <summary>
        /// Used only when Search Space Name is also set, because the uuid attribute is attached to
        /// that element.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Search Space UUID")]
        [Description("Enter the Search Space UUID")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SearchSpaceNameUUID { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Call Pickup Group Name")]
        [Description("Enter the Call Pickup Group Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CallPickupGroupName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Call Pickup Group UUID")]
        [Description("Enter the Call Pickup Group UUID")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CallPickupGroupUUID { get; set; }

        /// <summary>
        /// One value feeds two elements, alertingName and asciiAlertingName, so both always carry
        /// the same text.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Alert Name")]
		[Description("Enter the alert name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AlertName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Share Line Appearance Css Name")]
        [Description("Enter the Share Line Appearance Css Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ShareLineAppearanceCssName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Share Line Appearance Css UUID")]
        [Description("Enter the Share Line Appearance Css UUID")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ShareLineAppearanceCssUUID { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Destination")]
		[Description("Enter the destination")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Destination { get; set; }

        /// <summary>
        /// Starts as the literal set in the constructor, so the externalCallControlProfile element
        /// is written unless the value is cleared to null.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("External Call Control Profile")]
        [Description("Enter the external call control profile e.g. 'ECCP2'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ExternalCallControlProfile { get; set; }

        /// <summary>
        /// A plain string rather than an argument, so its value is fixed at design time; only the
        /// exact text of TrueFalse.True counts as active, and a blank value omits the element.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Active")]
        [Description("Specify whether the line to be active or not. Default value is 'true'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string Active { get; set; }

        /// <summary>
        /// Name/value pairs appended after the named fields; each value is tried as XML first and
        /// otherwise written as text.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Other")]
        [Description("Specify other fields if needed. Only string and number values can be used")]
        [Browsable(true)]
        [System.ComponentModel.Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }

        /// <summary>
        /// Must evaluate to a CallManagerSession; any other object fails the cast in Execute and
        /// ends in the general error handler.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Cisco Call Manager Connection. The Output from Connect To Cisco Call Manager activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        #region output
        /// <summary>
        /// Set only after the request completes; when the activity is disabled or an exception is
        /// caught, Execute never assigns it.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the status of the operation. 'True' if succeeded, otherwise 'False'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // With Enabled not Yes the activity does nothing at all: no request, no tracking and
            // no Output.
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    // The cast sits inside the try, so a wrong connection type is reported like
                    // any other failure.
                    CallManagerSession callManagerSession = (CallManagerSession)Connection.Get(context);

                    // Add line
                    XElement lineElement = new XElement("line",
                                                             new XElement("pattern", LinePattern.Get(context)));

                    // Description and route partition are skipped when null or whitespace, while
                    // the later optional fields are skipped only on null, so an empty string there
                    // still produces an empty element.
                    if (!String.IsNullOrWhiteSpace(Description.Get(context)))
                        lineElement.Add(new XElement("description", Description.Get(context)));

                    // The comparison yields a bool, which XElement writes as lowercase "true" or
                    // "false".
                    if (!String.IsNullOrWhiteSpace(Active))
                        lineElement.Add(new XElement("active", Active == TrueFalse.True.ToString()));

                    if (!String.IsNullOrWhiteSpace(RoutePartitionName.Get(context)))
                        lineElement.Add(new XElement("routePartitionName", RoutePartitionName.Get(context)));

                    // Suffixes for the nine call-forward element names; each one gets its own
                    // element with the same child values.
                    List<string> callForwards = new List<string>();
                    callForwards.Add("All");
                    callForwards.Add("Busy");
                    callForwards.Add("BusyInt");
                    callForwards.Add("NoAnswer");
                    callForwards.Add("NoAnswerInt");
                    callForwards.Add("NoCoverage");
                    callForwards.Add("NoCoverageInt");
                    callForwards.Add("NotRegistered");
                    callForwards.Add("NotRegisteredInt");

                    foreach (var item in callForwards)
                    {
                        // A new element per suffix, e.g. "callForward" + "NoAnswerInt" gives
                        // callForwardNoAnswerInt; reusing one element would move it between
                        // parents instead of copying.
                        XElement callForward = new XElement("callForward"+ item);
                        if (ForwardToVoiceEmail.Get(context) != null)
                        {
                            XElement forwardToVoiceMail = new XElement("forwardToVoiceMail", ForwardToVoiceEmail.Get(context));
                            callForward.Add(forwardToVoiceMail);
                        }

                        // The uuid is only read inside this branch, so a UUID without a name is
                        // dropped silently.
                        if (SearchSpaceName.Get(context) != null)
                        {
                            XElement callingSearchSpaceName = new XElement("callingSearchSpaceName", SearchSpaceName.Get(context));
                            if (SearchSpaceNameUUID.Get(context) != null)
                            {
                                // The UUID is wrapped in braces, e.g. "1234-ab" becomes
                                // "{1234-ab}"; a value already in braces would get a second pair.
                                XAttribute uuid = new XAttribute("uuid", "{" + SearchSpaceNameUUID.Get(context) + "}");
                                callingSearchSpaceName.Add(uuid);
                            }
                            callForward.Add(callingSearchSpaceName);
                        }

                        if (Destination.Get(context) != null)
                        {
                            XElement destination = new XElement("destination", Destination.Get(context));
                            callForward.Add(destination);
                        }
                        lineElement.Add(callForward);
                    }

                    // Both alerting elements are guarded by the same null check, so they appear or
                    // are omitted together.
                    if (AlertName.Get(context) != null)
                    {
                        XElement alertname = new XElement("alertingName", AlertName.Get(context));
                        lineElement.Add(alertname);
                    }

                    if (AlertName.Get(context) != null)
                    {
                        XElement asciialertname = new XElement("asciiAlertingName", AlertName.Get(context));
                        lineElement.Add(asciialertname);
                    }

                    // Same name-plus-optional-uuid pattern as the search space: the braced uuid
                    // attribute needs the name to be set.
                    if (ShareLineAppearanceCssName.Get(context) != null)
                    {
                        XElement shareLineAppearanceCssName = new XElement("shareLineAppearanceCssName", ShareLineAppearanceCssName.Get(context));
                        if (ShareLineAppearanceCssUUID.Get(context) != null)
                        {
                            shareLineAppearanceCssName.Add(new XAttribute("uuid", "{" + ShareLineAppearanceCssUUID.Get(context) + "}"));
                        }
                        lineElement.Add(shareLineAppearanceCssName);
                    }

                    // With the constructor default left in place, this branch runs and writes the
                    // profile name.
                    if (ExternalCallControlProfile.Get(context) != null)
                    {
                        XElement ecc = new XElement("externalCallControlProfile", ExternalCallControlProfile.Get(context));
                        lineElement.Add(ecc);
                    }

                    // Call pickup group follows the same rule: the uuid attribute only attaches to
                    // an existing name element.
                    if (CallPickupGroupName.Get(context) != null)
                    {
                        XElement cpgName = new XElement("callPickupGroupName", CallPickupGroupName.Get(context));
                        if (CallPickupGroupUUID.Get(context) != null)
                        {
                            cpgName.Add(new XAttribute("uuid", "{" + CallPickupGroupUUID.Get(context) + "}"));
                        }
                        lineElement.Add(cpgName);
                    }

                    // Write all other parameters
                    foreach (var parameter in OverwriteAttribute(context, parametersCollection))
                    {
                        try
                        {
                            // Try to parse the param. If it is an xml add it as xml else add the value
                            // The call should proceed even there is invalid other parameter
                            XElement xelement = XElement.Parse(parameter.Value);
                            // A value holding well-formed XML, e.g. "<a>1</a>", is nested as a
                            // child element, giving an element named after the parameter that
                            // contains the a element.
                            lineElement.Add(new XElement(parameter.Name, xelement));
                        }
                        catch (Exception)
                        {
                            // Anything that does not parse, such as "42" or plain text, is written
                            // as escaped text instead. A parameter name that is not a valid XML
                            // name throws in both branches and reaches the outer handler.
                            lineElement.Add(new XElement(parameter.Name, parameter.Value));
                        }
                    }

                    // Only the outer addLine element is placed in the session's namespace; the
                    // line element and its children are created without one. The call returns the
                    // HTTP status together with the response body.
                    KeyValuePair<HttpStatusCode, string> respMsg = callManagerSession.Invoke(CallManagerSession.InvokeMethod.POST, new XElement(CallManagerSession.ns + "addLine", lineElement));

                    // Only status 200 counts as success; any other code, including other 2xx
                    // codes, sets Output to false.
                    if (respMsg.Key == HttpStatusCode.OK)
                    {
                        // Tracking runs only when TrackOutputs is Yes; Output is set either way.
                        if (TrackOutputs == YesNo.Yes.ToString())
                        {
                            TrackData("", "Line added successfully", context);
                            TrackData("Response", respMsg.Value, context);
                        }
                        // Success is reported through Output; the response body itself is not
                        // returned, only tracked when tracking is on.
                        Output.Set(context, true);
                    }
                    else
                    {
                        if (TrackOutputs == YesNo.Yes.ToString())
                        {
                            // The failure branch also tracks the status code so the cause can be
                            // read from the tracking data.
                            TrackData("", "Add line failed", context);
                            TrackData("Status Code", respMsg.Key.ToString(), context);
                            TrackData("Response", respMsg.Value, context);
                        }
                        Output.Set(context, false);
                    }
                }
                catch (Exception ex)
                {
                    // The message quotes the exception message and, when present, the full text of
                    // the inner exception including its stack trace.
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        msg = msg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    // The error is tracked regardless of TrackOutputs, unlike the success and
                    // failure details above.
                    TrackData("", msg, context);
                    // With StopOnError not Yes the exception is swallowed and the workflow
                    // continues with Output unassigned; otherwise a new Exception carrying only
                    // the built message is thrown, so the original exception type is not passed
                    // on.
                    if (StopOnError == YesNo.Yes.ToString())
                        throw new Exception(msg);
                }
            }
        }
    }
}

/*
 * Builds an addLineGroup request from the activity's arguments, sends it through a Cisco Call
 * Manager session supplied by an earlier connect activity, and reports success as a Boolean.
 * Execute reads each argument from the workflow context and adds an element to a lineGroup body
 * only when that argument has a value. It then appends the free-form pairs from
 * parametersCollection and posts the wrapped body. The HTTP status alone decides Output, while the
 * base class's Enabled, TrackOutputs and StopOnError settings decide whether it runs, what is
 * logged and whether errors are rethrown.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net;
using System.Xml.Linq;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    /// <summary>
    /// Designer attributes place the activity under the Cisco Call Manager tree with its own
    /// designer; the class adds only argument properties and an Execute override to the base
    /// activity.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Line Group")]
    [CustomDescription("Adds the specified line group")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddLineGroupDesigner))]
    public sealed class AddLineGroup : RALVIDORActivityBase
    {
        public AddLineGroup()
            : base()
        {
            // The string literals convert implicitly to InArgument<string> constants, so a new
            // activity starts with these values in the property grid; clearing one to blank makes
            // Execute leave that element out of the request.
            this.DistributionAlgorithm = "Longest Idle Time";
            this.HuntAlgorithmNoAnswer = "Try next member; then, try next group in Hunt List";
            this.HuntAlgorithmBusy = "Try next member; then, try next group in Hunt List";
            this.HuntAlgorithmNotAvailable = "Try next member; then, try next group in Hunt List";
            // Starts empty so the foreach in Execute can enumerate it without a null check when no
            // extra fields are added.
            this.parametersCollection = new ObservableCollection<NameValuePair>();
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Line Group Name")]
        [Description("Enter the new line group's name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LineGroupName { get; set; }

        /// <summary>
        /// Nullable so that a blank value omits rnaReversionTimeOut from the request instead of
        /// sending zero.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("RnaReversionTimeOut")]
        [Description("Enter the rnaReversionTimeOut. Default is 10")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> RnaReversionTimeOut { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Distribution Algorithm")]
        [Description("Enter the distribution algorithm. Default value is 'Longest Idle Time'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XDistributeAlgorithmEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> DistributionAlgorithm { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Hunt Algorithm No Answer")]
        [Description("Enter the hunt algorithm when no answer. Default value is 'Try next member; then, try next group in Hunt List'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XHuntAlgorithmEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> HuntAlgorithmNoAnswer { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Hunt Algorithm Busy")]
        [Description("Enter the hunt algorithm when busy. Default value is 'Try next member; then, try next group in Hunt List'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XHuntAlgorithmEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> HuntAlgorithmBusy { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Hunt Algorithm Not Available")]
        [Description("Enter the hunt algorithm when not available. Default value is 'Try next member; then, try next group in Hunt List'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XHuntAlgorithmEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> HuntAlgorithmNotAvailable { get; set; }

        /// <summary>
        /// Plain string rather than an argument, compared against the editor's True name; blank
        /// omits the element, and any other non-blank text is sent as false.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Auto Log Off Hunt")]
        [Description("Specify whether to log off hunt automatically. Default value is 'false'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public String AutoLogOffHunt { get; set; }

        /// <summary>
        /// Extra name/value fields added as children of lineGroup after the typed fields; each
        /// value is tried as an XML fragment first and falls back to text.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Other")]
        [Description("Specify other fields if needed. Only string and number values can be used")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }

        /// <summary>
        /// Expected to hold a CallManagerSession at run time; any other object fails the cast in
        /// Execute and is handled by the catch block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Cisco Call Manager Connection. The Output from Connect To Cisco Call Manager activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> Connection { get; set; }

        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the status of the operation. 'True' if succeeded, otherwise 'False'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> Output { get; set; }

        /// <summary>
        /// Only runs when Enabled is Yes; otherwise nothing is sent and Output is never set.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A null Connection casts to null without error and only fails when Invoke is
                    // called, after the request has been built.
                    CallManagerSession callManagerSession = (CallManagerSession)this.Connection.Get(context);

                    // Only the root operation element is qualified with the session's namespace;
                    // the lineGroup body and its children are created in no namespace.
                    XElement iControlElement = new XElement(CallManagerSession.ns + "addLineGroup");

                    XElement bodyElement = new XElement("lineGroup");

                    // The name is sent unconditionally, even when it evaluates to null or empty.
                    bodyElement.Add(new XElement("name", this.LineGroupName.Get(context)));

                    if (this.RnaReversionTimeOut.Get(context).HasValue)
                    {
                        // Example: a value of 10 produces an rnaReversionTimeOut element with text
                        // 10; null skips the element entirely.
                        bodyElement.Add(new XElement("rnaReversionTimeOut", this.RnaReversionTimeOut.Get(context)));
                    }

                    // Whitespace-only values count as unset, so each optional algorithm element is
                    // emitted only when it has visible text.
                    if (!string.IsNullOrWhiteSpace(this.DistributionAlgorithm.Get(context)))
                    {
                        bodyElement.Add(new XElement("distributionAlgorithm", this.DistributionAlgorithm.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.HuntAlgorithmNoAnswer.Get(context)))
                    {
                        bodyElement.Add(new XElement("huntAlgorithmNoAnswer", this.HuntAlgorithmNoAnswer.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.HuntAlgorithmBusy.Get(context)))
                    {
                        bodyElement.Add(new XElement("huntAlgorithmBusy", this.HuntAlgorithmBusy.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.HuntAlgorithmNotAvailable.Get(context)))
                    {
                        bodyElement.Add(new XElement("huntAlgorithmNotAvailable", this.HuntAlgorithmNotAvailable.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(this.AutoLogOffHunt))
                    {
                        // The element gets a Boolean, which LINQ to XML writes as lowercase true
                        // or false rather than the editor's own text.
                        bodyElement.Add(new XElement("autoLogOffHunt",
                                this.AutoLogOffHunt == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString()));
                    }
                        
                    // The collection passes through the base class's OverwriteAttribute with the
                    // context before use; the pairs it returns are what end up in the request, in
                    // their order.
                    foreach (NameValuePair nameValuePair in OverwriteAttribute(context, this.parametersCollection))
                    {
                        try
                        {
                            // Example: a value of "<member><x>1</x></member>" parses and is nested
                            // inside the named element, while a plain value like "5" fails to
                            // parse and lands in the catch as text.
                            XElement xmlItem = XElement.Parse(nameValuePair.Value);
                            bodyElement.Add(new XElement(nameValuePair.Name, xmlItem));
                        }
                        catch (Exception)
                        {
                            // A name that is not a valid XML element name throws here as well, so
                            // that failure reaches the outer catch.
                            bodyElement.Add(new XElement(nameValuePair.Name, nameValuePair.Value));
                        }
                    }

                    iControlElement.Add(bodyElement);

                    // Invoke returns the HTTP status paired with the response body as text; the
                    // body is only logged, never parsed.
                    KeyValuePair<HttpStatusCode, string> invokeResult = callManagerSession.Invoke(CallManagerSession.InvokeMethod.POST, iControlElement);

                    // Only 200 OK counts as success; any other status, such as 500, sets Output to
                    // false without throwing.
                    if (invokeResult.Key == HttpStatusCode.OK)
                    {
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Line group added successfully", context);
                            TrackData("Response", invokeResult.Value, context);
                        }
                        Output.Set(context, true);
                    }
                    else
                    {
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Add line group failed", context);
                            TrackData("Status Code", invokeResult.Key.ToString(), context);
                            TrackData("Response", invokeResult.Value, context);
                        }
                        Output.Set(context, false);
                    }
                }
                catch (Exception ex)
                {
                    // Cast, request and XML failures from anywhere in the try end up here, and the
                    // message includes the inner exception's full text when present.
                    String errMessage = "An error has occurred. The error is \"" + ex.Message + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errMessage, context);
                    // With StopOnError off, the error is only tracked and Output is left unset, so
                    // the workflow continues.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errMessage);
                }
            }
        }
    }
}

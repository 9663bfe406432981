/*
 * Builds an addHuntPilot XML request from the activity's workflow arguments, posts it through the
 * CallManagerSession passed in the Connection argument, and sets Output to true or false from the
 * HTTP status of the reply. Execute runs only when Enabled is Yes. It puts the hunt pilot name
 * first, adds each optional string only when it is not blank, and groups the queue limits under
 * one queueCalls element only when at least one of them is set. It then turns BlockEnabled into a
 * boolean and appends the free-form name/value pairs last. The Yes/No string settings TrackOutputs
 * and StopOnError decide whether results are tracked and whether a caught error is thrown again.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using System.Xml.XPath;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;

using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Hunt Pilot")]
    [CustomDescription("Adds the specified hunt pilot")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddHuntPilotDesigner))]
    public sealed class AddHuntPilot : RALVIDORActivityBase
    {
        public AddHuntPilot()
            : base()
        {
            // The literal "Standard" becomes a constant InArgument. Because it is not blank, a new
            // activity sends a patternPrecedence element unless the designer clears or changes it.
            PatternPrecedence = "Standard";
            // The extra-fields collection starts empty, so a newly placed activity adds no
            // free-form elements until some are entered in the editor.
            parametersCollection = new ObservableCollection<NameValuePair>();
        }

        #region Arguments
        #region Parameters
        /// <summary>
        /// The same value is sent twice, as the name element and as the pattern element of the
        /// request.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Hunt Pilot Name")]
        [Description("Enter the new hunt pilot's name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                typeof(DialogPropertyValueEditor))]
        public InArgument<string> HuntPilotName { get; set; }

        /// <summary>
        /// Optional. A null, empty or whitespace-only value leaves the description element out of
        /// the request.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Enter the description for the hunt pilot")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                typeof(DialogPropertyValueEditor))]
        public InArgument<string> Description { get; set; }

        /// <summary>
        /// Edited with XPatternPrecedenceEditor, and set to "Standard" by the constructor rather
        /// than by the empty DefaultValue.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Pattern Precedence")]
        [Description("Enter the hunt pilot pattern precedence")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XPatternPrecedenceEditor),
                typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> PatternPrecedence { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Hunt List Name")]
        [Description("Enter the hunt list name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                typeof(DialogPropertyValueEditor))]
        public InArgument<string> HuntListName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Route Partition Name")]
        [Description("Enter the route partition name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                typeof(DialogPropertyValueEditor))]
        public InArgument<string> RoutePartitionName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Alerting Name")]
        [Description("Enter the alerting name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                typeof(DialogPropertyValueEditor))]
        public InArgument<string> AlertingName { get; set; }

        /// <summary>
        /// A plain string rather than an InArgument, so its value is fixed at design time and
        /// Execute reads it without the context. Only the exact name of TrueFalse.True counts as
        /// true.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Block Enabled")]
        [Description("Specify whether the block to be enabled or not")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor),
                typeof(PropertyValueEditor))]
        public string BlockEnabled { get; set; }

        /// <summary>
        /// Nullable. When it is null, no maxCallersInQueue element is sent; the code itself never
        /// fills in the 32 mentioned in the description.
        /// </summary>
        [DefaultValue("")]
        [Category("Queue Calls")]
        [DisplayName("Max Callers in Queue")]
        [Description("Enter the maximum number of callers allowed in queue. Default value is '32'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                typeof(DialogPropertyValueEditor))]
        public InArgument<int?> MaxCallersInQueue { get; set; }

        /// <summary>
        /// Nullable like MaxCallersInQueue. A null value leaves out maxWaitTimeInQueue, and the
        /// code never inserts 900 itself.
        /// </summary>
        [DefaultValue("")]
        [Category("Queue Calls")]
        [DisplayName("Max Wait Time in Queue")]
        [Description("Enter the maximum wait time in queue. Default value is '900'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                typeof(DialogPropertyValueEditor))]
        public InArgument<int?> MaxWaitTimeInQueue { get; set; }

        [DefaultValue("")]
        [Category("Calling Party Transformations")]
        [DisplayName("Calling Name Presentation")]
        [Description("Specify the calling name presentation")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XPresentationBitEditor),
                typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> CallingNamePresentationBit { get; set; }

        [DefaultValue("")]
        [Category("Calling Party Transformations")]
        [DisplayName("Calling Line Presentation")]
        [Description("Specify the calling line presentation")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XPresentationBitEditor),
                typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> CallingLinePresentationBit { get; set; }

        [DefaultValue("")]
        [Category("Calling Party Transformations")]
        [DisplayName("Calling Party Numbering Plan")]
        [Description("Specify the calling party numbering plan. Default is 'Cisco CallManager'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XNumberingPlanEditor),
                typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> CallingPartyNumberingPlan { get; set; }

        [DefaultValue("")]
        [Category("Calling Party Transformations")]
        [DisplayName("Calling Party Number Type")]
        [Description("Specify the calling party number type. Default is 'Cisco CallManager'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XNumberingPlanEditor),
                typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> CallingPartyNumberType { get; set; }

        [DefaultValue("")]
        [Category("Connected Party Transformations")]
        [DisplayName("Connected Line Presentation")]
        [Description("Specify the connected line presentation")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XPresentationBitEditor),
                typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> ConnectedLinePresentationBit { get; set; }

        [DefaultValue("")]
        [Category("Connected Party Transformations")]
        [DisplayName("Connected Name Presentation")]
        [Description("Specify the connected name presentation")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XPresentationBitEditor),
                typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> ConnectedNamePresentationBit { get; set; }

        /// <summary>
        /// Each pair becomes one child element named after the pair. Its value is nested as XML
        /// when it parses as XML, and is added as plain text otherwise.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Other")]
        [Description("Specify other fields if needed. Only string and number values can be used")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor),
                typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }

        #endregion Parameters
        #region ReadOnly Output
        /// <summary>
        /// Must hold a CallManagerSession at run time. Any other object fails the cast in Execute,
        /// and that failure is handled like every other exception there.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Cisco Call Manager Connection. The Output from Connect To Cisco Call Manager activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// Set to true only for HTTP 200 OK and to false for any other status. It is left unset
        /// when Enabled is not Yes or when an exception is caught and not thrown again.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the status of the operation. 'True' if succeeded, otherwise 'False'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
                typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        #endregion ReadOnly Output
        #endregion Arguments

        /// <summary>
        /// Child elements appear in the request in the order this method adds them, not in the
        /// order the properties are declared.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but Yes, the method does nothing at all, not even setting
            // Output.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The cast happens inside the try, so a null or wrong-typed Connection is
                    // reported through the catch block below.
                    CallManagerSession systemConnection = (CallManagerSession)this.Connection.Get(context);
                    // The name element is always present and always first, even when the name
                    // evaluates to null.
                    XElement requestContent = new XElement("huntPilot",
                        new XElement("name", HuntPilotName.Get(context))
                        );

                    // IsNullOrWhiteSpace treats null, "" and strings such as "   " alike, so any
                    // of them omits the element.
                    if (!string.IsNullOrWhiteSpace(Description.Get(context)))
                    {
                        requestContent.Add(new XElement("description", Description.Get(context)));
                    }

                    // The pattern comes from HuntPilotName, not from a separate argument.
                    requestContent.Add(new XElement("pattern", HuntPilotName.Get(context)));

                    if (!string.IsNullOrWhiteSpace(PatternPrecedence.Get(context)))
                    {
                        requestContent.Add(new XElement("patternPrecedence", PatternPrecedence.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(HuntListName.Get(context)))
                    {
                        requestContent.Add(new XElement("huntListName", HuntListName.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(RoutePartitionName.Get(context)))
                    {
                        requestContent.Add(new XElement("routePartitionName", RoutePartitionName.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(AlertingName.Get(context)))
                    {
                        requestContent.Add(new XElement("alertingName", AlertingName.Get(context)));
                    }

                    // Stays null until a queue limit is present, so the request never contains an
                    // empty queueCalls element.
                    XElement queueCall = null;

                    if (MaxCallersInQueue.Get(context) != null)
                    {
                        queueCall = new XElement("queueCalls");
                        queueCall.Add(new XElement("maxCallersInQueue", MaxCallersInQueue.Get(context)));
                    }

                    // Creates the wrapper here too, so that a lone wait time works. For example,
                    // 900 with no caller limit yields queueCalls containing only
                    // maxWaitTimeInQueue 900.
                    if (MaxWaitTimeInQueue.Get(context) != null)
                    {
                        if (queueCall == null)
                        {
                            queueCall = new XElement("queueCalls");
                        }
                        queueCall.Add(new XElement("maxWaitTimeInQueue", MaxWaitTimeInQueue.Get(context)));
                    }

                    // The wrapper is added after alertingName and before the presentation
                    // settings, whichever of the two limits created it.
                    if (queueCall != null)
                    {
                        requestContent.Add(queueCall);
                    }

                    // Calling line presentation is added before calling name presentation, the
                    // reverse of their declaration order.
                    if (!string.IsNullOrWhiteSpace(CallingLinePresentationBit.Get(context)))
                    {
                        requestContent.Add(new XElement("callingLinePresentationBit", CallingLinePresentationBit.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(CallingNamePresentationBit.Get(context)))
                    {
                        requestContent.Add(new XElement("callingNamePresentationBit", CallingNamePresentationBit.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(CallingPartyNumberingPlan.Get(context)))
                    {
                        requestContent.Add(new XElement("callingPartyNumberingPlan", CallingPartyNumberingPlan.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(CallingPartyNumberType.Get(context)))
                    {
                        requestContent.Add(new XElement("callingPartyNumberType", CallingPartyNumberType.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(ConnectedLinePresentationBit.Get(context)))
                    {
                        requestContent.Add(new XElement("connectedLinePresentationBit", ConnectedLinePresentationBit.Get(context)));
                    }

                    if (!string.IsNullOrWhiteSpace(ConnectedNamePresentationBit.Get(context)))
                    {
                        requestContent.Add(new XElement("connectedNamePresentationBit", ConnectedNamePresentationBit.Get(context)));
                    }

                    // A blank BlockEnabled omits the element entirely, rather than sending false.
                    if (!string.IsNullOrWhiteSpace(BlockEnabled))
                    {
                        // The comparison gives a bool, which XElement writes as the text "true" or
                        // "false". Any non-blank value other than the True name is sent as false.
                        requestContent.Add(new XElement("blockEnabled", (BlockEnabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())));
                    }

                    // The extra fields are appended after every built-in element, using the pairs
                    // that OverwriteAttribute returns for parametersCollection.
                    foreach (var p in OverwriteAttribute(context, parametersCollection))
                    {
                        try
                        {
                            // Parse succeeds only for well-formed XML with a single root. A value
                            // such as "<a>1</a>" becomes a nested a element, while "5" or "abc"
                            // throws and falls through to the catch.
                            XElement xmlParam = XElement.Parse(p.Value);
                            requestContent.Add(new XElement(p.Name, xmlParam));
                        }
                        catch (Exception)
                        {
                            // The fallback stores the raw value as text. If p.Name is not a valid
                            // XML name, this constructor throws as well and the error reaches the
                            // outer handler.
                            requestContent.Add(new XElement(p.Name, p.Value));
                        }
                    }

                    // Only the addHuntPilot wrapper is placed in CallManagerSession.ns; the
                    // elements built above are added with no namespace. The reply is a pair
                    // holding the HTTP status and the response text.
                    KeyValuePair<HttpStatusCode, string> opResult = systemConnection.Invoke(CallManagerSession.InvokeMethod.POST,
                        new XElement(CallManagerSession.ns + "addHuntPilot", requestContent)
                        );

                    // Only 200 counts as success, so any other status code, including another 2xx
                    // code, takes the failure branch.
                    if (opResult.Key == HttpStatusCode.OK)
                    {
                        if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        {
                            // An empty name is passed for summary messages, while the response and
                            // status are tracked under their own labels.
                            TrackData("", "Hunt pilot added successfully", context);
                            TrackData("Response", opResult.Value, context);
                        }
                        Output.Set(context, true);
                    }
                    else
                    {
                        // The failure branch tracks the status code as well as the response body.
                        if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Add hunt pilot failed", context);
                            TrackData("Status Code", opResult.Key.ToString(), context);
                            TrackData("Response", opResult.Value, context);
                        }
                        // A non-OK reply is reported through Output rather than by throwing.
                        Output.Set(context, false);
                    }
                }
                catch (Exception ex)
                {
                    // The message quotes the exception's Message text.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception is added through ToString, so the tracked text includes
                    // its type and stack trace as well as its message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error is always tracked, whatever TrackOutputs says.
                    TrackData("", errorMessage, context);
                    // When StopOnError is anything but Yes, the exception is swallowed and the
                    // workflow continues with Output unset.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the composed message text, not the
                        // original exception type or inner exception.
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}

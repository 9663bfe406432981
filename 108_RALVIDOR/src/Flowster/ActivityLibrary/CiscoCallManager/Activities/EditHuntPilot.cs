/*
 * Builds an updateHuntPilot request for a Cisco Call Manager session and reports whether the
 * server accepted it. Execute reads the workflow arguments and includes the hunt pilot name
 * unconditionally. It adds each optional field only when that field has a value, then appends
 * free-form name/value pairs from the Other collection. The envelope is posted through the
 * CallManagerSession passed in as Connection, and the HTTP status decides the Boolean Output. The
 * string flags Enabled, TrackOutputs and StopOnError are compared with enum names to decide
 * whether the activity runs, what is tracked and whether a failure ends the workflow.
 */
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net;
using System.Xml.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;


namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    /// <summary>
    /// These attributes only control how the designer lists and draws the activity (icon, caption,
    /// toolbox path, custom designer); everything that happens at run time is in Execute.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Edit Hunt Pilot")]
    [CustomDescription("Updates the specified hunt pilot")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [Designer(typeof(EditHuntPilotDesigner))]
    
    public sealed class EditHuntPilot : RALVIDORActivityBase
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="EditHuntPilot"/> class.
        /// </summary>
        public EditHuntPilot()
        {            
            // The Other collection starts empty rather than null, so the collection editor has a
            // list to add to and Execute's loop has something to enumerate when the user adds no
            // pairs.
            parametersCollection = new ObservableCollection<NameValuePair>();
        }

        #endregion

        #region Properties

        #region mandatory activity-specific properties
               
        /// <summary>
        /// Gets or sets the HuntPilotName value.
        /// </summary>
        /// <value>
        /// The HuntPilotName value.
        /// </value>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Hunt Pilot Name")]
        [Description("Enter the hunt pilot name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> HuntPilotName { get; set; }

        /// <summary>
        /// Gets or sets the Description value.
        /// </summary>
        /// <value>
        /// The Description value.
        /// </value>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Enter the description for the hunt pilot")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Description { get; set; }

        /// <summary>
        /// Gets or sets the RoutePartitionName value.
        /// </summary>
        /// <value>
        /// The RoutePartitionName value.
        /// </value>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Route Partition Name")]
        [Description("Enter the route partition name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RoutePartitionName { get; set; }

        /// <summary>
        /// Gets or sets the AlertingName value.
        /// </summary>
        /// <value>
        /// The AlertingName value.
        /// </value>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Alerting Name")]
        [Description("Enter the alerting name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AlertingName { get; set; }

        /// <summary>
        /// Gets or sets the BlockEnabled value.
        /// </summary>
        /// <value>
        /// The BlockEnabled value.
        /// </value>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Block Enabled")]
        [Description("Specify whether the block to be enabled or not")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string BlockEnabled { get; set; }
        
        /// <summary>
        /// Gets or sets the MaxCallersInQueue value.
        /// </summary>
        /// <value>
        /// The MaxCallersInQueue value.
        /// </value>
        [DefaultValue("")]
        [Category("Queue Calls")]
        [DisplayName("Max Callers in Queue")]
        [Description("Enter the maximum number of callers allowed in queue. Default value is '32'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> MaxCallersInQueue { get; set; }

        /// <summary>
        /// Gets or sets the MaxWaitTimeInQueue value.
        /// </summary>
        /// <value>
        /// The MaxWaitTimeInQueue value.
        /// </value>
        [DefaultValue("")]
        [Category("Queue Calls")]
        [DisplayName("Max Wait Time in Queue")]
        [Description("Enter the maximum wait time in queue. Default value is '900'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> MaxWaitTimeInQueue { get; set; }

        /// <summary>
        /// Gets or sets the CallingNamePresentationBit value.
        /// </summary>
        /// <value>
        /// The CallingNamePresentationBit value.
        /// </value>
        [DefaultValue("")]
        [Category("Calling Party Transformations")]
        [DisplayName("Calling Name Presentation")]
        [Description("Specify the calling name presentation")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XPresentationBitEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> CallingNamePresentationBit { get; set; }

        /// <summary>
        /// Gets or sets the CallingLinePresentationBit value.
        /// </summary>
        /// <value>
        /// The CallingLinePresentationBit value.
        /// </value>
        [DefaultValue("")]
        [Category("Calling Party Transformations")]
        [DisplayName("Calling Line Presentation")]
        [Description("Specify the calling line presentation")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XPresentationBitEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> CallingLinePresentationBit { get; set; }

        /// <summary>
        /// Gets or sets the CallingPartyNumberingPlan value.
        /// </summary>
        /// <value>
        /// The CallingPartyNumberingPlan value.
        /// </value>
        [DefaultValue("")]
        [Category("Calling Party Transformations")]
        [DisplayName("Calling Party Numbering Plan")]
        [Description("Specify the calling party numbering plan. Default is 'Cisco CallManager'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XNumberingPlanEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> CallingPartyNumberingPlan { get; set; }

        /// <summary>
        /// Gets or sets the CallingPartyNumberType value.
        /// </summary>
        /// <value>
        /// The CallingPartyNumberType value.
        /// </value>
        [DefaultValue("")]
        [Category("Calling Party Transformations")]
        [DisplayName("Calling Party Number Type")]
        [Description("Specify the calling party number type. Default is 'Cisco CallManager'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XNumberingPlanEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> CallingPartyNumberType { get; set; }

        /// <summary>
        /// Gets or sets the ConnectedLinePresentationBit value.
        /// </summary>
        /// <value>
        /// The ConnectedLinePresentationBit value.
        /// </value>
        [DefaultValue("")]
        [Category("Connected Party Transformations")]
        [DisplayName("Connected Line Presentation")]
        [Description("Specify the connected line presentation")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XPresentationBitEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> ConnectedLinePresentationBit { get; set; }

        /// <summary>
        /// Gets or sets the PatternPrecedence value.
        /// </summary>
        /// <value>
        /// The PatternPrecedence value.
        /// </value>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Pattern Precedence")]
        [Description("Enter the hunt pilot pattern precedence")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XPatternPrecedenceEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> PatternPrecedence { get; set; }

        /// <summary>
        /// Gets or sets the HuntListName value.
        /// </summary>
        /// <value>
        /// The HuntListName value.
        /// </value>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Hunt List Name")]
        [Description("Enter the hunt list name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> HuntListName { get; set; }

        /// <summary>
        /// Gets or sets the ConnectedNamePresentationBit value.
        /// </summary>
        /// <value>
        /// The ConnectedNamePresentationBit value.
        /// </value>
        [DefaultValue("")]
        [Category("Connected Party Transformations")]
        [DisplayName("Connected Name Presentation")]
        [Description("Specify the connected name presentation")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(XPresentationBitEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> ConnectedNamePresentationBit { get; set; }

        /// <summary>
        /// Gets or sets the 'parametersCollection' value.
        /// </summary>
        /// <value>
        /// The 'parametersCollection' value.
        /// </value>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Other")]
        [Description("Specify other fields if needed. Only string and number values can be used")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }

        /// <summary>
        /// Gets or sets the Connection.
        /// </summary>
        /// <value>
        /// The Connection.
        /// </value>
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
        /// Gets or sets the Output value.
        /// </summary>
        /// <value>
        /// The Output value.
        /// </value>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the status of the operation. 'True' if succeeded, otherwise 'False'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// When implemented in a derived class, performs the execution of the activity.
        /// </summary>
        /// <param name="context">The execution context under which the activity executes.</param>
        protected override void Execute(NativeActivityContext context)
        {
            /// ENABLED/DISABLED
            if (this.Enabled == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.No.ToString())
            {
                // A disabled activity exits before touching the connection: no request is sent,
                // nothing is tracked and Output is not assigned.
                return;
            }

            // Everything from the connection cast to the response handling sits in one try. A
            // Connection that is not a CallManagerSession (InvalidCastException), an unusable
            // field name in Other or a throwing Invoke all land in the catch below, which decides
            // whether the workflow stops.
            try
            {
                /// Cisco Call Manager Connection           
                CallManagerSession Service = (CallManagerSession)Connection.Get(context);
                /// Envelope
                XElement EditHuntPilotEnvelope = new XElement(CallManagerSession.ns + "updateHuntPilot");
                
                /// Parameters                
                EditHuntPilotEnvelope.Add(new XElement("name", HuntPilotName.Get(context)));
                // Optional text fields are appended only when they are not null, empty or
                // whitespace, so a blank argument is left out of the request entirely rather than
                // sent as an empty element. A value that is kept is sent as given, without
                // trimming.
                if (!string.IsNullOrWhiteSpace(Description.Get(context))) { EditHuntPilotEnvelope.Add(new XElement("description", Description.Get(context))); }
                // Children appear in the XML in the order of these Add statements, not the order
                // the properties are declared, so a new field's position is set by where its
                // statement is placed.
                if (!string.IsNullOrWhiteSpace(PatternPrecedence.Get(context))) { EditHuntPilotEnvelope.Add(new XElement("patternPrecedence", PatternPrecedence.Get(context))); }
                if (!string.IsNullOrWhiteSpace(HuntListName.Get(context))) { EditHuntPilotEnvelope.Add(new XElement("huntListName", HuntListName.Get(context))); }
                if (!string.IsNullOrWhiteSpace(RoutePartitionName.Get(context))) { EditHuntPilotEnvelope.Add(new XElement("routePartitionName", RoutePartitionName.Get(context))); }
                if (!string.IsNullOrWhiteSpace(AlertingName.Get(context))) { EditHuntPilotEnvelope.Add(new XElement("alertingName", AlertingName.Get(context))); }
                // The queue limits are int? so that "not set" can be told apart from zero: null
                // leaves the element out, while 0 is sent as
                // <maxCallersInQueue>0</maxCallersInQueue>.
                if (MaxCallersInQueue.Get(context).HasValue) { EditHuntPilotEnvelope.Add(new XElement("maxCallersInQueue", MaxCallersInQueue.Get(context))); }
                if (MaxWaitTimeInQueue.Get(context).HasValue) { EditHuntPilotEnvelope.Add(new XElement("maxWaitTimeInQueue", MaxWaitTimeInQueue.Get(context))); }
                if (!string.IsNullOrWhiteSpace(CallingLinePresentationBit.Get(context))) { EditHuntPilotEnvelope.Add(new XElement("callingLinePresentationBit", CallingLinePresentationBit.Get(context))); }
                if (!string.IsNullOrWhiteSpace(CallingNamePresentationBit.Get(context))) { EditHuntPilotEnvelope.Add(new XElement("callingNamePresentationBit", CallingNamePresentationBit.Get(context))); }
                if (!string.IsNullOrWhiteSpace(CallingPartyNumberingPlan.Get(context))) { EditHuntPilotEnvelope.Add(new XElement("callingPartyNumberingPlan", CallingPartyNumberingPlan.Get(context))); }
                if (!string.IsNullOrWhiteSpace(CallingPartyNumberType.Get(context))) { EditHuntPilotEnvelope.Add(new XElement("callingPartyNumberType", CallingPartyNumberType.Get(context))); }
                if (!string.IsNullOrWhiteSpace(ConnectedLinePresentationBit.Get(context))) { EditHuntPilotEnvelope.Add(new XElement("connectedLinePresentationBit", ConnectedLinePresentationBit.Get(context))); }
                if (!string.IsNullOrWhiteSpace(ConnectedNamePresentationBit.Get(context))) { EditHuntPilotEnvelope.Add(new XElement("connectedNamePresentationBit", ConnectedNamePresentationBit.Get(context))); }
                // BlockEnabled is a plain design-time string rather than a workflow argument, so
                // it cannot be bound to a variable. Blank leaves the element out. The exact text
                // "True" sends <blockEnabled>true</blockEnabled>, since LINQ to XML writes a bool
                // in lowercase. Any other non-blank text, such as "False", sends false.
                if (!string.IsNullOrWhiteSpace(BlockEnabled)) { EditHuntPilotEnvelope.Add(new XElement("blockEnabled", BlockEnabled == Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())); }

                /// Add NameValuePairs from 'Other'
                foreach (NameValuePair kvp in OverwriteAttribute(context, parametersCollection))
                    try
                    {
                        // Each Other value is first tried as an XML fragment so nested structures
                        // can be passed. For example, Name "pattern" with Value "<a>1</a>" becomes
                        // <pattern><a>1</a></pattern>. These pairs are appended after the fixed
                        // fields, so a Name matching one of those fields produces a second element
                        // with that name.
                        XElement xml = XElement.Parse(kvp.Value);
                        EditHuntPilotEnvelope.Add(new XElement(kvp.Name, xml));
                    }
                    catch (Exception)
                    {
                        // A value that is not well-formed XML, such as "42" or plain text, fails
                        // Parse and is written as element text instead, giving
                        // <pattern>42</pattern>; characters like "<" are escaped on output. If the
                        // Name itself is not a valid XML name, this constructor throws as well,
                        // and the exception leaves the loop for the outer catch.
                        EditHuntPilotEnvelope.Add(new XElement(kvp.Name, kvp.Value));
                    }

                /// Invoke
                KeyValuePair<HttpStatusCode, string> Action = Service.Invoke(CallManagerSession.InvokeMethod.POST, EditHuntPilotEnvelope);
                // Success is judged solely by HTTP 200. Any other status, including other 2xx
                // codes, is reported as a failure without throwing; only an exception reaches the
                // catch block.
                if (Action.Key == HttpStatusCode.OK)
                {
                    /// TRACK
                    if (TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // On success a fixed message is tracked with an empty key, followed by the
                        // raw response body under "Response".
                        TrackData("", "Hunt pilot updated successfully", context);
                        TrackData("Response", Action.Value, context);
                    }

                    /// OUTPUT
                    Output.Set(context, true);
                }
                else
                {
                    /// TRACK
                    if (TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // On failure the status code is tracked by its enum name, so a 500 appears
                        // as "InternalServerError", together with the response body that explains
                        // why the server refused the update.
                        TrackData("", "Edit hunt pilot failed", context);
                        TrackData("Status Code", Action.Key.ToString(), context);
                        TrackData("Response", Action.Value, context);
                    }

                    /// OUTPUT
                    Output.Set(context, false);
                }
            }
            catch (Exception ex)
            {
                // The message holds the exception text and, when present, the inner exception's
                // full ToString output, which includes its type and stack trace.
                string exception = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    exception = exception + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }

                /// TRACK
                TrackData("", exception, context);

                /// STOP ON ERROR
                if (StopOnError == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                {
                    // With StopOnError set to "Yes", the failure is rethrown as a new Exception
                    // carrying only the composed message, with no inner exception. Otherwise the
                    // error is swallowed after tracking and the workflow continues. The error
                    // message is tracked regardless of TrackOutputs.
                    throw new Exception(exception);
                }
            }
        }
        #endregion
    }
}

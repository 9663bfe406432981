/*
 * Builds an addCallPickupGroup request and sends it through the session passed in Connection, then
 * sets Output to whether the server answered 200 OK. Execute reads each bound argument and appends
 * a child under callPickupGroup only for values that are not blank. The
 * callInfoForPickupNotification container is always included. The "Other" name/value pairs follow,
 * each nested as XML when its value parses and as plain text otherwise. Any exception from
 * building or sending becomes a tracked message, which is rethrown only when StopOnError is Yes.
 */
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Call Pickup Group")]
    [CustomDescriptionAttribute("Adds the specified call pickup group")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddCallPickupGroupDesigner))]
    public sealed class AddCallPickupGroup : RALVIDORActivityBase
    {
        /// <summary>
        /// Both party-info arguments start as the enum name "True". A new activity therefore sends
        /// callingPartyInfo and calledPartyInfo as True unless the designer changes or clears them.
        /// The collection is created here so Execute never iterates a null list.
        /// </summary>
        public AddCallPickupGroup()
        {
            parametersCollection = new ObservableCollection<NameValuePair>();
            CallingPartyInfo = TrueFalseEditor.TrueFalse.True.ToString();
            CalledPartyInfo = TrueFalseEditor.TrueFalse.True.ToString();
        }

        /// <summary>
        /// Written into the name element with no blank check, unlike the other arguments, so an
        /// empty or null value still produces an empty name element.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgumentAttribute]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Enter the new call pickup group's name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CallPickupGroupName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Enter the new call pickup group's description")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CallPickupGroupDescription { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Pattern")]
        [Description("Enter the call pickup group pattern")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Pattern { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Calling Party Info")]
        [Description("Set the calling party info to true or false")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> CallingPartyInfo { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Called Party Info")]
        [Description("Set the called party info to true or false")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> CalledPartyInfo { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Route Partition Name")]
        [Description("Enter the route partition name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RoutePartitionName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Pickup Notification")]
        [Description("Enter the pickup notification")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PickupNotification { get; set; }

        /// <summary>
        /// Nullable so that "not set" can be told apart from zero. The timer element is emitted
        /// only when HasValue, so 0 is still sent, and a value such as 6 is serialized as "6".
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Pickup Notification Timer")]
        [Description("Enter the pickup notification timer. Default values is '6'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> PickupNotificationTimer { get; set; }

        /// <summary>
        /// Name/value pairs for fields without a dedicated property. Each pair becomes one child of
        /// callPickupGroup, placed after all the named fields.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Other")]
        [Description("Specify other fields if needed. Only string and number values can be used")]
        [Browsable(true)]
        [EditorAttribute(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }

        #region Required Connection

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Cisco Call Manager Connection. The Output from Connect To Cisco Call Manager activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> Connection { get; set; }

        #endregion Required Connection

        #region Output

        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the status of the operation. 'True' if succeeded, otherwise 'False'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> Output { get; set; }

        #endregion Output

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but Yes, the whole body is skipped: no request is sent and
            // Output is not assigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A Connection value that is not a CallManagerSession makes this cast throw,
                    // and the catch below handles it. The session is the only channel used to
                    // reach the server.
                    CallManagerSession session = (CallManagerSession)Connection.Get(context);

                    // Only the root carries CallManagerSession.ns. The children below are created
                    // with no namespace, so they stay unqualified inside it.
                    XElement request = new XElement(CallManagerSession.ns + "addCallPickupGroup");
                    XElement cpgElement = new XElement("callPickupGroup",
                        new XElement("name", CallPickupGroupName.Get(context)));

                    // Null, empty and whitespace-only values all count as absent, so a description
                    // of "  " leaves the element out instead of sending spaces. Children are
                    // appended in the order written here, which is their order in the request.
                    if (!String.IsNullOrWhiteSpace(CallPickupGroupDescription.Get(context)))
                    {
                        cpgElement.Add(new XElement("description", CallPickupGroupDescription.Get(context)));
                    }

                    if (!String.IsNullOrWhiteSpace(RoutePartitionName.Get(context)))
                    {
                        cpgElement.Add(new XElement("routePartitionName", RoutePartitionName.Get(context)));
                    }

                    if (!String.IsNullOrWhiteSpace(PickupNotification.Get(context)))
                    {
                        cpgElement.Add(new XElement("pickupNotification", PickupNotification.Get(context)));
                    }

                    if (!String.IsNullOrWhiteSpace(Pattern.Get(context)))
                    {
                        cpgElement.Add(new XElement("pattern", Pattern.Get(context)));
                    }

                    // This container is added below even when both flags are blank, in which case
                    // an empty callInfoForPickupNotification element is sent.
                    XElement cipnElement = new XElement("callInfoForPickupNotification");
                    if (!String.IsNullOrWhiteSpace(CallingPartyInfo.Get(context)))
                    {
                        cipnElement.Add(new XElement("callingPartyInfo", CallingPartyInfo.Get(context)));
                    }

                    if (!String.IsNullOrWhiteSpace(CalledPartyInfo.Get(context)))
                    {
                        cipnElement.Add(new XElement("calledPartyInfo", CalledPartyInfo.Get(context)));
                    }
                    cpgElement.Add(cipnElement);

                    if (PickupNotificationTimer.Get(context).HasValue)
                    {
                        cpgElement.Add(new XElement("pickupNotificationTimer", PickupNotificationTimer.Get(context)));
                    }

                    // Pairs come from OverwriteAttribute, not straight from the collection, and
                    // each value is first tried as an XML fragment.
                    foreach (NameValuePair pair in OverwriteAttribute(context, parametersCollection))
                    {
                        XElement el;
                        try
                        {
                            // A value such as "<a>1</a>" parses and is nested as an element. A
                            // value such as "42" throws on parse and is written as text in the
                            // catch, giving <X>42</X> for name X. A null value also throws and
                            // yields an empty element. If pair.Name is not a valid XML name, the
                            // catch's constructor throws as well and the outer handler takes over.
                            el = XElement.Parse(pair.Value);
                            cpgElement.Add(new XElement(pair.Name, el));
                        }
                        catch (Exception)
                        {
                            cpgElement.Add(new XElement(pair.Name, pair.Value));
                        }
                    }

                    request.Add(cpgElement);

                    // Invoke returns the HTTP status paired with the response body. Only exactly
                    // HttpStatusCode.OK counts as success, so any other code, including other 2xx
                    // values, is reported as a failure.
                    KeyValuePair<HttpStatusCode, string> resp = session.Invoke(CallManagerSession.InvokeMethod.POST, request);
                    if (resp.Key == HttpStatusCode.OK)
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Call pickup group added successfully", context);
                            TrackData("Response", resp.Value, context);
                        }
                        Output.Set(context, true);
                        return;
                    }

                    // Reached only on a non-OK status. The code and body are tracked so the
                    // server's reason can be seen.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "Add call pickup group failed", context);
                        TrackData("Status Code", resp.Key.ToString(), context);
                        TrackData("Response", resp.Value, context);
                    }
                    Output.Set(context, false);
                }
                catch (Exception ex)
                {
                    // The message joins the exception text with the inner exception's full
                    // ToString, which includes its type and stack trace.
                    String error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error = error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", error, context);

                    // Rethrowing a plain Exception with the composed text stops the workflow.
                    // Otherwise the error is only tracked and the activity completes normally.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}

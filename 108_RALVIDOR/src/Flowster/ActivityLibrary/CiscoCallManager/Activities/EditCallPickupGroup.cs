/*
 * Updates a Cisco Call Manager call pickup group from a workflow step: Execute builds an
 * updateCallPickupGroup XML request from the activity's arguments and posts it through the session
 * object that a connect activity produced. The name is always sent, the other named fields only
 * when they carry a value, and entries from the "Other" collection are appended after them. The
 * HTTP status of the reply decides the Boolean Output. TrackOutputs gates the success and failure
 * tracking, error text is tracked whenever an exception occurs, and StopOnError decides whether
 * that exception ends the workflow.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using System.Net;
using System.Activities.Presentation.PropertyEditing;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;



namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Edit Call Pickup Group")]
    [CustomDescription("Updates the specified call pickup group")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [Designer(typeof(EditCallPickupGroupDesigner))]

    public sealed class EditCallPickupGroup : RALVIDORActivityBase
    {

        public EditCallPickupGroup()
        {
            // Starts with an empty collection so the "Other" editor has a list to add to; with no
            // entries Execute adds nothing extra to the request.
            this.parametersCollection = new ObservableCollection<NameValuePair>();
        }
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Enter the call pickup group's name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CallPickupGroupName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Enter the call pickup group description")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CallPickupGroupDescription { get; set; }


        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Pattern")]
        [Description("Enter the call pickup group pattern")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Pattern { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Route Partition Name")]
        [Description("Enter the route partition name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RoutePartitionName { get; set; }


        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Pickup Notification")]
        [Description("Enter the pickup notification")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PickupNotification { get; set; }

        /// <summary>
        /// Nullable so that an unset timer can be told apart from a real number; a null leaves the
        /// element out, while 0 is still sent.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Pickup Notification Timer")]
        [Description("Enter the pickup notification timer. Default values is '6'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> PickupNotificationTimer { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Other")]
        [Description("Specify other fields if needed. Only string and number values can be used")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }

        /// <summary>
        /// Typed as Object and cast to CallManagerSession in Execute, so a value of any other type
        /// fails only at run time, inside the try block.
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


        /// <summary>
        /// True only for an HTTP 200 reply; any other status gives false, and an exception leaves
        /// Output unset.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the status of the operation. 'True' if succeeded, otherwise 'False'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> Output { get; set; }
  

        #region Execute Code
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string, so any value other than "Yes" skips the whole
            // activity and leaves Output untouched.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A null or wrong-typed connection raises an exception here or at Invoke,
                    // which the catch below reports.
                    CallManagerSession callManagerSession = (CallManagerSession)Connection.Get(context);

                    // Only the root element is placed in the session namespace; the child elements
                    // are built from plain names and carry no namespace.
                    XElement request = new XElement(CallManagerSession.ns + "updateCallPickupGroup");
                    // Always added; a null name still yields an empty name element rather than
                    // being left out.
                    request.Add(new XElement("name", CallPickupGroupName.Get(context)));
                    // Empty or whitespace-only inputs add no element at all, so a description of "
                    // " is not sent and that field is left out of the update.
                    if (!string.IsNullOrWhiteSpace(CallPickupGroupDescription.Get(context)))
                        request.Add(new XElement("description", CallPickupGroupDescription.Get(context)));
                    if (!string.IsNullOrWhiteSpace(RoutePartitionName.Get(context)))
                        request.Add(new XElement("routePartitionName", RoutePartitionName.Get(context)));
                    if (!string.IsNullOrWhiteSpace(PickupNotification.Get(context)))
                        request.Add(new XElement("pickupNotification", PickupNotification.Get(context)));
                    if (!string.IsNullOrWhiteSpace(Pattern.Get(context)))
                        request.Add(new XElement("pattern", Pattern.Get(context)));
                    if (PickupNotificationTimer.Get(context).HasValue)
                        request.Add(new XElement("pickupNotificationTimer", PickupNotificationTimer.Get(context)));





                    // Entries are taken from the result of OverwriteAttribute and are added after
                    // the fixed fields, so a name used twice becomes two sibling elements.
                    foreach (NameValuePair nameValuePair in OverwriteAttribute(context, parametersCollection))
                    {
                        try
                        {

                            // A value that parses as XML is nested as a child element, so
                            // "<a>1</a>" gives <name><a>1</a></name>; a value such as "5" fails to
                            // parse and is handled by the catch below.
                            XElement xmlElement = XElement.Parse(nameValuePair.Value);
                            request.Add(new XElement(nameValuePair.Name, xmlElement));

                        }
                        catch (Exception)
                        {
                            // Adds the raw value as text, and a null value gives an empty element.
                            // If the Name itself is not a valid XML name this line throws as well,
                            // and the outer catch handles it.
                            request.Add(new XElement(nameValuePair.Name, nameValuePair.Value));
                        }
                    }

                    // The pair's Key holds the HTTP status and its Value holds the response text,
                    // which is tracked below.
                    var result = callManagerSession.Invoke(CallManagerSession.InvokeMethod.POST, request);

                    if (result.Key == HttpStatusCode.OK)
                    {

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Call pickup group updated successfully", context);

                            TrackData("Response", result.Value, context);

                        }

                        Output.Set(context, true);
                    }
                    else
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Edit call pickup group failed", context);
                            TrackData("Status Code", result.Key.ToString(), context);
                            TrackData("Response", result.Value, context);

                        }

                        Output.Set(context, false);
                    }



                }
                catch (Exception ex)
                {
                    // Uses the outer message plus the full ToString of any inner exception, which
                    // includes its type and stack trace.
                    String strEx = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strEx = strEx + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // Tracked even when TrackOutputs is not "Yes", so errors are always recorded.
                    TrackData("", strEx, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only the message text is carried over, so the original exception type
                        // and stack trace do not reach the workflow.
                        throw new Exception(strEx);
                    }
                }
            }
        }
        #endregion
    }//EditCallPickupGroup
}//namespace

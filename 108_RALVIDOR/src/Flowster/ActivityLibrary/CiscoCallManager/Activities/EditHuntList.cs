/*
 * Builds a Cisco AXL updateHuntList request from the activity's inputs and sends it over a session
 * produced by an earlier connect activity. It reports the outcome through Output and tracked data.
 * Execute casts the connection and adds the name element. It then appends each optional field only
 * when it holds non-blank text, and last the free-form entries from the Other collection. The
 * reply's status code alone decides success. Exceptions anywhere in the run become a tracked
 * message that is swallowed or rethrown depending on StopOnError.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using System.Xml.Linq;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    /// <summary>
    /// Workflow activity listed in the Cisco Call Manager toolbox branch, edited through
    /// EditHuntListDesigner; the Enabled, TrackOutputs and StopOnError values read in Execute come
    /// from RALVIDORActivityBase.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Edit Hunt List")]
    [CustomDescription("Updates the specified hunt list")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [Designer(typeof(EditHuntListDesigner))]
    public sealed class EditHuntList : RALVIDORActivityBase
    {
        #region Properties

        public EditHuntList()
        {
            // A newly created activity starts with an empty collection, so it adds no extra
            // elements to the request and the loop in Execute has a list to walk.
            parametersCollection = new ObservableCollection<NameValuePair>();
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Sent as the request's name element and selects which hunt list is changed; a null value
        /// yields an empty name element rather than an exception at this point.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Hunt List Name")]
        [Description("Enter the hunt list's name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> HuntListName { get; set; }

        /// <summary>
        /// Optional: blank or whitespace-only text leaves the description element out of the
        /// request entirely, so this property cannot set an existing description to empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Hunt List Description")]
        [Description("Enter the new hunt list's description")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> HuntListDescription { get; set; }

        /// <summary>
        /// Optional in the same way as the description; only non-blank text produces a
        /// callManagerGroupName element.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Call Manager Group Name")]
        [Description("Enter the call manager group name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CallManagerGroupName { get; set; }

        /// <summary>
        /// A plain string fixed at design time rather than an InArgument, so it is not evaluated
        /// per run; non-blank text is copied into routeListEnabled unchanged.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Route List Enabled")]
        [Description("Specify whether the route list to be enabled")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string RouteListEnabled { get; set; }

        /// <summary>
        /// Also a design-time string, copied unchanged into voiceMailUsage when it is not blank.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Voice Mail Usage")]
        [Description("Specify whether to use voice mail or not")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string VoiceMailUsage { get; set; }

        /// <summary>
        /// Each pair becomes one child element named by its Name; duplicate names give repeated
        /// elements in list order, all placed after the fixed fields.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Other")]
        [Description("Specify other fields if needed. Only string and number values can be used")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }

        /// <summary>
        /// Must evaluate to a CallManagerSession at run time; any other type fails the cast in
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
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// True only when the server answers 200 OK; see the branches after Invoke.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the status of the operation. 'True' if succeeded, otherwise 'False'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion

        #region Execution

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is stored as text and compared with the name of YesNo.Yes; any other value
            // skips the whole call and leaves Output unwritten.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A null connection passes this cast and only fails at Invoke with a
                    // NullReferenceException, which the catch below reports.
                    CallManagerSession callManagerConnection = (CallManagerSession)Connection.Get(context);
                    // Make the Cisco AXL call
                    XElement reqElement = new XElement(CallManagerSession.ns + "updateHuntList",
                                                 new XElement("name", (string)HuntListName.Get(context)));
                    // Only the root element is placed in CallManagerSession.ns; this and every
                    // later child element is created in no namespace. Each optional argument is
                    // evaluated twice, once for the test and once for the value.
                    if (!string.IsNullOrWhiteSpace(HuntListDescription.Get(context)))
                    {
                        reqElement.Add(new XElement("description", (string)HuntListDescription.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(CallManagerGroupName.Get(context)))
                    {
                        reqElement.Add(new XElement("callManagerGroupName", (string)CallManagerGroupName.Get(context)));
                    }
                    if (!string.IsNullOrWhiteSpace(RouteListEnabled))
                    {
                        reqElement.Add(new XElement("routeListEnabled", (string)RouteListEnabled));
                    }
                    if (!string.IsNullOrWhiteSpace(VoiceMailUsage))
                    {
                        reqElement.Add(new XElement("voiceMailUsage", (string)VoiceMailUsage));
                    }
                    // The list returned by OverwriteAttribute for this context, not
                    // parametersCollection itself, is what the loop sends.
                    List<NameValuePair> parametersCollection_Overwrite = OverwriteAttribute(context, parametersCollection);
                    foreach (NameValuePair pair in parametersCollection_Overwrite)
                    {
                        try
                        {
                            // A value that parses as XML is nested as a child element: Name
                            // "members" with Value "<member>1</member>" gives
                            // <members><member>1</member></members>.
                            XElement element = XElement.Parse(pair.Value);
                            reqElement.Add(new XElement(pair.Name, element));
                        }
                        catch (Exception)
                        {
                            // Any parse failure falls back to plain text, so Value "42" gives
                            // <members>42</members> and a null Value gives an empty element; an
                            // invalid Name throws again here and reaches the outer catch.
                            reqElement.Add(new XElement(pair.Name, pair.Value));
                        }
                    }
                    KeyValuePair<HttpStatusCode, string> response = callManagerConnection.Invoke(CallManagerSession.InvokeMethod.POST, reqElement);
                    // Only HttpStatusCode.OK counts as success; every other status, other 2xx
                    // codes included, sets Output to false.
                    if (response.Key == HttpStatusCode.OK)
                    {
                        // Tracking adds detail only; Output is set on both branches whether or not
                        // TrackOutputs is Yes.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Hunt list updated successfully", context);
                            TrackData("Response", response.Value, context);
                        }

                        Output.Set(context, true);
                    }
                    else
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Edit hunt list failed", context);
                            TrackData("Status Code", response.Key.ToString(), context);
                            TrackData("Response", response.Value, context);
                        }

                        Output.Set(context, false);
                    }
                }
                catch (Exception ex)
                {
                    // InnerException.ToString() contributes its type and stack trace, not just its
                    // message.
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // Unlike the two branches above, this path does not call Output.Set.
                    TrackData("", msg, context);

                    // The rethrown exception carries only the built text, without the original as
                    // its InnerException; when StopOnError is not Yes the error is swallowed after
                    // tracking and the workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }

        #endregion
    }
}

/*
 * Builds an addHuntList request and sends it through the session given in Connection, setting
 * Output to whether the server replied 200 OK. The name is always sent. Description and call
 * manager group are sent only when not blank. The two true/false properties become boolean
 * elements when set. Extra fields from the "Other" collection follow, nested as XML when the value
 * parses and as text otherwise. Failures at any step set Output to false and are tracked, then
 * rethrown when StopOnError is Yes.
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
    [DisplayName("Add Hunt List")]
    [CustomDescriptionAttribute("Adds the specified hunt list")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddHuntListDesigner))]
    public sealed class AddHuntList : RALVIDORActivityBase
    {
        /// <summary>
        /// The call manager group gets a preset literal, so a new activity sends
        /// callManagerGroupName unless the designer blanks it. The collection is created so Execute
        /// never iterates null.
        /// </summary>
        public AddHuntList()
        {
            CallManagerGroupName = "CMG-cucm04-cucm05";
            parametersCollection = new ObservableCollection<NameValuePair>();
        }

        [DefaultValue("")]
        [RequiredArgumentAttribute]
        [Category("Parameters")]
        [DisplayName("Hunt List Name")]
        [Description("Enter the new hunt list's name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> HuntListName { get; set; }

        /// <summary>
        /// Marked required, yet Execute still leaves out the description element when the value is
        /// blank.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgumentAttribute]
        [Category("Parameters")]
        [DisplayName("Hunt List Description")]
        [Description("Enter the new hunt list's description")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> HuntListDescription { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Call Manager Group Name")]
        [Description("Enter the call manager group name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CallManagerGroupName { get; set; }

        /// <summary>
        /// A plain string set in the designer rather than an InArgument. It is therefore fixed per
        /// activity and not evaluated from the workflow context. A blank value means the element is
        /// omitted.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Route List Enabled")]
        [Description("Specify whether the route list to be enabled")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public String RouteListEnabled { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Voice Mail Usage")]
        [Description("Specify whether to use voice mail or not")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public String VoiceMailUsage { get; set; }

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
            // When Enabled is not Yes, nothing is sent and Output is left untouched.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // If the cast fails, the exception goes to the catch below, which sets Output
                    // to false. A null session makes Invoke throw and ends the same way.
                    CallManagerSession session = (CallManagerSession)Connection.Get(context);

                    // Only the root carries CallManagerSession.ns, so the children below are
                    // unqualified.
                    XElement request = new XElement(CallManagerSession.ns + "addHuntList");
                    XElement hlElement = new XElement("huntList",
                        new XElement("name", HuntListName.Get(context)));

                    if (!String.IsNullOrWhiteSpace(HuntListDescription.Get(context)))
                    {
                        hlElement.Add(new XElement("description", HuntListDescription.Get(context)));
                    }

                    if (!String.IsNullOrWhiteSpace(CallManagerGroupName.Get(context)))
                    {
                        hlElement.Add(new XElement("callManagerGroupName", CallManagerGroupName.Get(context)));
                    }

                    // Only an exact, case-sensitive match with the enum name "True" yields true.
                    // Any other non-blank text, such as "False" or "true", yields false. XElement
                    // writes the bool as lowercase "true" or "false".
                    if (!String.IsNullOrWhiteSpace(RouteListEnabled))
                    {
                        hlElement.Add(new XElement("routeListEnabled", (RouteListEnabled == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())));
                    }

                    if (!String.IsNullOrWhiteSpace(VoiceMailUsage))
                    {
                        hlElement.Add(new XElement("voiceMailUsage", (VoiceMailUsage == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())));
                    }

                    // A value that parses as XML is nested as an element. Any other value, such as
                    // "42", is written as text, and a null value gives an empty element. An
                    // invalid pair.Name throws in the catch too and reaches the outer handler.
                    foreach (NameValuePair pair in OverwriteAttribute(context, parametersCollection))
                    {
                        XElement el;
                        try
                        {
                            el = XElement.Parse(pair.Value);
                            hlElement.Add(new XElement(pair.Name, el));
                        }
                        catch (Exception)
                        {
                            hlElement.Add(new XElement(pair.Name, pair.Value));
                        }
                    }

                    request.Add(hlElement);

                    // Only exactly HttpStatusCode.OK counts as success. Any other status falls
                    // through to the failure tracking and sets Output to false.
                    KeyValuePair<HttpStatusCode, string> resp = session.Invoke(CallManagerSession.InvokeMethod.POST, request);
                    if (resp.Key == HttpStatusCode.OK)
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Hunt list added successfully", context);
                            TrackData("Response", resp.Value, context);
                        }
                        Output.Set(context, true);
                        return;
                    }
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "Add hunt list failed", context);
                        TrackData("Status Code", resp.Key.ToString(), context);
                        TrackData("Response", resp.Value, context);
                    }
                    Output.Set(context, false);
                }
                catch (Exception ex)
                {
                    // Output is set to false first, so the workflow sees a failure result even
                    // when the error is not rethrown.
                    Output.Set(context, false);

                    // The inner exception's ToString adds its type and stack trace to the tracked
                    // message.
                    String error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error = error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", error, context);

                    // Rethrowing stops the workflow. Otherwise the activity completes after
                    // tracking the error.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}

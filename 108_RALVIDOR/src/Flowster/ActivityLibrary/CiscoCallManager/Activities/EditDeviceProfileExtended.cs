/*
 * Updates a device profile on a call manager by building an updateDeviceProfile XML request and
 * posting it through a session passed in as the Connection argument. Execute assembles the request
 * in a fixed order: an optional lines block (made by BuildXPhoneLine and its Append helpers), then
 * name, an optional description, then the free-form name/value pairs. It sets Output to true only
 * when the POST returns HTTP 200. Exceptions are tracked and rethrown only when StopOnError is
 * Yes, and nothing runs unless Enabled is Yes.
 */
using System;
using System.Xml.Linq;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel.Design;
using System.Net;
using System.Activities.Presentation.Model;
using System.Linq;

//Custom attributes and editors used by this activity
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.ParameterEditors;

using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
   [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Edit Device Profile Extended")]
    [CustomDescription("Updates the specified device profile")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [Designer(typeof(EditDeviceProfileExtendedDesigner))]
    public sealed class EditDeviceProfileExtended : RALVIDORActivityBase
    {
        public EditDeviceProfileExtended()
            : base()
        {
            // Starting with an empty collection keeps the foreach in Execute from meeting a null
            // list when no extra fields were entered; Index defaults to the literal "1" so a line
            // block can be sent without setting it.
            this.parametersCollection = new ObservableCollection<NameValuePair>();
            this.Index = "1";
        }

        [Category("Parameters"), DefaultValue(""), RequiredArgument()]
        [DisplayName("Name"), Description("Enter the device profile's name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DeviceProfileName { get; set; }

        [Category("Parameters"), DefaultValue("")]
        [DisplayName("Description"), Description("Enter the device profile's description")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DeviceProfileDescription { get; set; }

        [Category("Parameters"), DefaultValue("")]
        [DisplayName("Other"), Description("Specify other fields if needed. Only string and number values can be used")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }

        [Category("Parameters"), DefaultValue(""), RequiredArgument()]
        [DisplayName("Connection"), Description("Cisco Call Manager Connection. The Output from Connect To Cisco Call Manager activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        [Category("Read-Only Output"), DefaultValue("")]
        [DisplayName("Output Result"), Description("Outputs the status of the operation. 'True' if succeeded, otherwise 'False'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        [Category("Parameters"), DisplayName("Line UUID"), Description("The UUID of the associated Line")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LineUuid { get; set; }

        /// <summary>
        /// Used only inside the line block, which Execute adds only when UserId, LineUuid and Index
        /// are all non-blank.
        /// </summary>
        [Category("Parameters"), DefaultValue(""), DisplayName("Index"), Description("Enter the line's Index")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Index { get; set; }

        [Category("Parameters"), DefaultValue(""), DisplayName("Associated UserId"), Description("Enter the associated user's Id")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserId { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared to the enum name as a string, so only the exact text "Yes" runs
            // the activity.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    CallManagerSession connection = (CallManagerSession)Connection.Get(context);
                    XElement requestXML = new XElement(CallManagerSession.ns + "updateDeviceProfile");

                    //device profile
                    if (!string.IsNullOrWhiteSpace(this.UserId.Get(context))
                        && !string.IsNullOrWhiteSpace(this.LineUuid.Get(context))
                        && !string.IsNullOrWhiteSpace(this.Index.Get(context)))
                    {
                        XElement xPhoneLine = BuildXPhoneLine(context);
                        this.AppendXPhoneLine(requestXML, xPhoneLine);
                    }

                    // Added after the lines element, so the request order is lines, name,
                    // description, extra fields.
                    requestXML.Add(new XElement("name", this.DeviceProfileName.Get(context)));
                    if (!string.IsNullOrWhiteSpace(this.DeviceProfileDescription.Get(context)))
                    {
                        requestXML.Add(new XElement("description", this.DeviceProfileDescription.Get(context)));
                    }

                    foreach (NameValuePair pair in OverwriteAttribute(context, parametersCollection))
                    {
                        try
                        {
                            // For example Value "<x>1</x>" yields <Name><x>1</x></Name>, while
                            // "42" fails to parse and falls through to the catch, giving
                            // <Name>42</Name>.
                            XElement xE = XElement.Parse(pair.Value);
                            requestXML.Add(new XElement(pair.Name, xE));
                        }
                        catch (Exception)
                        {
                            // A Name that is not a valid XML name throws here as well, and that
                            // exception reaches the outer catch.
                            requestXML.Add(new XElement(pair.Name, pair.Value));
                        }
                    }

                    // The pair's Key is the HTTP status and its Value the response body, both used
                    // for tracking below.
                    KeyValuePair<HttpStatusCode, String> returnValue = connection.Invoke(CallManagerSession.InvokeMethod.POST, requestXML);

                    // Only exactly 200 counts as success; any other status, including other 2xx
                    // codes, takes the failure branch.
                    if (returnValue.Key == HttpStatusCode.OK)
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Device profile updated successfully", context);
                            TrackData("Response", returnValue.Value, context);
                        }
                        Output.Set(context, true);
                    }
                    else
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Edit device profile failed", context);
                            TrackData("Status Code", returnValue.Key.ToString(), context);
                            TrackData("Response", returnValue.Value, context);
                        }
                        Output.Set(context, false);
                    }
                }
                catch (Exception ex)
                {
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The full ToString of the inner exception, stack trace included, is appended,
                    // not just its message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", error, context);

                    // Otherwise the error is only tracked and the workflow carries on with Output
                    // unset.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }

        /// <summary>
        /// Wraps the single line element in a lines container before adding it to the request.
        /// </summary>
        private void AppendXPhoneLine(XElement xmlData, XElement xPhoneLine)
        {
            XElement lines = new XElement("lines");
            lines.Add(xPhoneLine);
            xmlData.Add(lines);
        }

        /// <summary>
        /// Adds an empty dirn element whose line is referenced only through its uuid attribute.
        /// </summary>
        private void AppendXLine(NativeActivityContext context, XElement xmlData)
        {
            if (!string.IsNullOrWhiteSpace(this.LineUuid.Get(context)))
            {
                xmlData.Add(new XElement("dirn", 
                    new XAttribute("uuid", this.LineUuid.Get(context))));
            }
        }

        /// <summary>
        /// Children are added in the order index, dirn, associatedEndusers; with Index "1", uuid
        /// "abc" and user "u1" the result is &lt;line&gt;&lt;index&gt;1&lt;/index&gt;&lt;dirn
        /// uuid="abc"/&gt;&lt;associatedEndusers&gt;&lt;enduser&gt;&lt;userId&gt;u1&lt;/userId&gt;&lt;/enduser&gt;&lt;/associatedEndusers&gt;&lt;/line&gt;.
        /// </summary>
        private XElement BuildXPhoneLine(NativeActivityContext context)
        {
            XElement xPhoneLine = new XElement("line");
            this.AppendIndex(context, xPhoneLine);
            this.AppendXLine(context, xPhoneLine);
            this.AppendAssociatedEnduser(context, xPhoneLine);
            return xPhoneLine;
        }

        private void AppendIndex(NativeActivityContext context, XElement xmlData)
        {
            if (!string.IsNullOrWhiteSpace(this.Index.Get(context)))
            {
                xmlData.Add(new XElement("index", this.Index.Get(context)));
            }
        }

        /// <summary>
        /// Despite the parameter name, this receives the line element from BuildXPhoneLine, not the
        /// whole request.
        /// </summary>
        private void AppendAssociatedEnduser(NativeActivityContext context, XElement requestXML)
        {
            if (!string.IsNullOrWhiteSpace(this.UserId.Get(context)))
            {
                XElement associatedEndusers = new XElement("associatedEndusers");
                associatedEndusers.Add(new XElement("enduser",
                    new XElement("userId", this.UserId.Get(context))));
                requestXML.Add(associatedEndusers);
            }
        }

       
    }
}

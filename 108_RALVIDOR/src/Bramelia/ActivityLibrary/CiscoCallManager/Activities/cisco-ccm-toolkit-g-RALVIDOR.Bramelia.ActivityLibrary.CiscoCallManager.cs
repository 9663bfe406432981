/*
 * Retrieves one device profile from a Cisco Call Manager session and flattens it into a list of
 * name/value strings. Execute builds a getDeviceProfile request and posts it through the session
 * taken from the Connection argument. From an OK reply it reads the first deviceProfile element
 * and emits twelve fixed keys in a fixed order. A non-OK reply yields an empty list rather than an
 * error, and exceptions are tracked and rethrown only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    using System;
    using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Net;
    using System.Xml;
    using System.Xml.Linq;
    using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
    using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
    using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

    /// <summary>
    /// Activity to Get Device Profile
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Device Profile")]
    [CustomDescription("Gets the specified device profile's information")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetDeviceProfileDesigner))]
    public sealed class GetDeviceProfile : RALVIDORActivityBase
    {
        #region Properties

        /// <summary>
        /// Gets or sets the device profile name to retrieve
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Device Profile Name")]
        [Description("Enter the name for the device profile to be retrieved")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DeviceProfileName { get; set; }

        /// <summary>
        /// Gets or sets the connection to use for searching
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
        /// Gets or sets the output for this activity
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Device Profile")]
        [Description("Outputs a collection of KeyValuePairs containing the Device Profile properties. To use the elements of the collection, use the 'Get KeyValuePair' activity with the keys: " +
            "'uuid','name','description','product','model','class','protocol','type','protocolSide','disableSpeaker','pcPort' and 'phoneTemplateName'")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<KeyValuePair<string, string>>> OutputDeviceProfile { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Activity Constructor
        /// </summary>
        public GetDeviceProfile()
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Execute method for this activity
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // When the activity is disabled nothing runs and OutputDeviceProfile is not set by
            // this run.
            if (Enabled == YesNo.Yes.ToString())
            {
                // Any failure below is turned into a tracked message by the catch block, whether
                // it is a Connection value that fails the cast, a failed Invoke or malformed reply
                // XML.
                try
                {
                    // get the connection
                    CallManagerSession session = (CallManagerSession)Connection.Get(context);
                    // Only the root element carries the session namespace; the name child is
                    // created without one.
                    XElement request = new XElement(RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager.CallManagerSession.ns + "getDeviceProfile");
                    request.Add(new XElement("name", DeviceProfileName.Get(context)));

                    // Invoke returns the HTTP status paired with the raw response body, and the
                    // body is parsed only when the status is OK.
                    KeyValuePair<HttpStatusCode, string> response = session.Invoke(CallManagerSession.InvokeMethod.POST, request);
                    // Created before the status check so that a non-OK reply, or a reply without a
                    // deviceProfile element, still sets an empty collection as the output.
                    Collection<KeyValuePair<string, string>> deviceProfile = new Collection<KeyValuePair<string, string>>();
                    if (response.Key == HttpStatusCode.OK)
                    {
                        XmlDocument dom = new XmlDocument();
                        dom.LoadXml(response.Value);
                        // The XmlNodeList indexer gives null when no element matches, which the
                        // next check relies on; if several elements match, only the first is used.
                        XmlNode dp = dom.GetElementsByTagName("deviceProfile")[0];
                        if (dp != null)
                        {
                            // uuid and name are read without null checks, so a profile missing the
                            // uuid attribute or the name element throws, goes to the catch block,
                            // and leaves the output unset.
                            deviceProfile.Add(new KeyValuePair<string, string>("uuid", dp.Attributes["uuid"].InnerText));
                            deviceProfile.Add(new KeyValuePair<string, string>("name", dp.SelectSingleNode("name").InnerText));
                            // Each remaining field falls back to an empty string, so a found
                            // profile always yields all twelve keys in this order;
                            // SelectSingleNode with a bare name matches only a direct child
                            // element with no namespace.
                            deviceProfile.Add(new KeyValuePair<string, string>("description", dp.SelectSingleNode("description") != null ? dp.SelectSingleNode("description").InnerText : ""));
                            deviceProfile.Add(new KeyValuePair<string, string>("product", dp.SelectSingleNode("product") != null ? dp.SelectSingleNode("product").InnerText : ""));
                            deviceProfile.Add(new KeyValuePair<string, string>("model", dp.SelectSingleNode("model") != null ? dp.SelectSingleNode("model").InnerText : ""));
                            deviceProfile.Add(new KeyValuePair<string, string>("class", dp.SelectSingleNode("class") != null ? dp.SelectSingleNode("class").InnerText : ""));
                            deviceProfile.Add(new KeyValuePair<string, string>("protocol", dp.SelectSingleNode("protocol") != null ? dp.SelectSingleNode("protocol").InnerText : ""));
                            deviceProfile.Add(new KeyValuePair<string, string>("type", dp.SelectSingleNode("type") != null ? dp.SelectSingleNode("type").InnerText : ""));
                            deviceProfile.Add(new KeyValuePair<string, string>("protocolSide", dp.SelectSingleNode("protocolSide") != null ? dp.SelectSingleNode("protocolSide").InnerText : ""));
                            deviceProfile.Add(new KeyValuePair<string, string>("disableSpeaker", dp.SelectSingleNode("disableSpeaker") != null ? dp.SelectSingleNode("disableSpeaker").InnerText : ""));
                            deviceProfile.Add(new KeyValuePair<string, string>("pcPort", dp.SelectSingleNode("pcPort") != null ? dp.SelectSingleNode("pcPort").InnerText : ""));
                            deviceProfile.Add(new KeyValuePair<string, string>("phoneTemplateName", dp.SelectSingleNode("phoneTemplateName") != null ? dp.SelectSingleNode("phoneTemplateName").InnerText : ""));
                            // Each pair is tracked as one entry joined by a colon, e.g. key name
                            // with value Office is tracked as 'name:Office'.
                            if (TrackOutputs == YesNo.Yes.ToString())
                            {
                                foreach (KeyValuePair<string, string> pair in deviceProfile)
                                {
                                    base.TrackData(String.Empty, pair.Key + ":" + pair.Value, context);
                                }
                            }
                        }
                    }
                    // A non-OK reply and an OK reply without a profile both reach this point and
                    // produce an empty collection.
                    this.OutputDeviceProfile.Set(context, deviceProfile);
                }
                catch (Exception ex)
                {
                    // Builds one message from the exception and, when one is present, adds the
                    // inner exception's full ToString text, which includes its stack trace.
                    string m = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        m += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error message is tracked regardless of the TrackOutputs setting.
                    base.TrackData(String.Empty, m, context);
                    // When StopOnError is not Yes the workflow continues with the output unset;
                    // otherwise a new exception carrying only the message text is thrown, so the
                    // original exception type is not passed on.
                    if (this.StopOnError == YesNo.Yes.ToString())
                        throw new Exception(m);
                }
            }
        }

        #endregion
    }
}

/*
 * Asks the Infoblox service behind a stored connection for the next unused IPv4 address in a
 * network and returns it as a string. Execute first looks up the network by its address to get the
 * record's reference, then posts a next_available_ip call against that reference and takes the
 * first address from the reply. Both calls go through Classes.Infoblox.Invoke with the connection
 * taken from the Session argument. The base class settings Enabled, TrackOutputs and StopOnError
 * are compared to the string form of YesNo.Yes and decide what runs, what is tracked and whether
 * an error ends the workflow.
 */
using System;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.Infoblox.Classes;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.Infoblox.Designers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Infoblox.Activities
{
    [CustomDescription("Gets the next free IP Address in the given Newtork Area")]
    [ActivityTreePath("Flowster Solutions/Network/Infoblox")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Get Free IP Address")]
    [Designer(typeof(GetFreeIPAddressDesigner))]
    public sealed class GetFreeIPAddress : RALVIDORActivityBase
    {
        #region Constructor
        public GetFreeIPAddress()
        {
        }
        #endregion

        #region Activity Parameters
        #region Input
        /// <summary>
        /// Typed as object so any workflow value can be bound; Execute casts it to
        /// PersistableInfobloxConnection, and a value of another type raises an
        /// InvalidCastException that the outer handler reports.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Infoblox Connection. The Output from Connect To Infoblox activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }
        /// <summary>
        /// Appended as is, without URL encoding, to the lookup query as the network filter.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Network")]
        [Description("Enter the Network Area where to search the free IP Address. E.g. '10.10.0.0'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SpecifiedNetwork { get; set; }
        #endregion

        #region Output

        /// <summary>
        /// Assigned only on success; when the lookup, allocation or parsing fails, or the record
        /// has no _ref, Execute returns without setting it.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the free IP Address")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }
        #endregion
        #endregion

        #region On Execute
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than the string form of YesNo.Yes, nothing runs and
            // Output is not assigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //#### Check out all Input/Output and other parameters #####
                    #region Check Parameters
                    if (string.IsNullOrWhiteSpace(SpecifiedNetwork.Get(context))) { throw new Exception("Please specify a valid Network Name"); }
                    //#### PARAMETERS END ####
                    #endregion

                    var m_connection = (PersistableInfobloxConnection)Session.Get(context);
                    //#### PROCESS START ####
                    #region Process
                    try
                    {
                        string result = "";
                        string network = "";
                        try
                        {
                            // Any failure of the lookup call is replaced by a fixed message and
                            // the original exception is dropped; because this sits inside the
                            // process try block, the replacement is caught by the catch-all below,
                            // not by the outer handler.
                            result = Classes.Infoblox.Invoke(m_connection, "network?network=" + SpecifiedNetwork.Get(context), "GET", null);
                        }
                        catch
                        {
                            throw new Exception("The specified network could not be found");
                        }
                        // The reply is parsed as a JSON array and only its first element is used;
                        // an empty array makes the indexer throw, which lands in the catch-all
                        // below, and a first object without _ref leaves Output unset with nothing
                        // tracked.
                        if (JToken.Parse(result)[0].Value<JObject>().TryGetValue("_ref",out JToken outputJobj))
                        {
                            network = outputJobj.Value<string>().Split('/')[1].Split(':')[0];
                            // The body {"num":1} asks for a single address.
                            string body = JsonConvert.SerializeObject(new JObject(new JProperty("num", 1)));
                            result = "";
                            result = Classes.Infoblox.Invoke(m_connection, "network/" + network + "?_function=next_available_ip", "POST", body);
                            // First() throws on an empty ips array; JValue.ToString yields the
                            // address without JSON quotes.
                            string ip = JToken.Parse(result)["ips"].Value<JArray>().First().ToString();
                            Output.Set(context, ip);
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Output", ip, context);
                            }
                        }
                    }
                    catch
                    {
                        // Every exception from the lookup, parsing or allocation ends here, so the
                        // outer handler and StopOnError never see it; the only trace is this
                        // message, and only when TrackOutputs is Yes.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "No free IP Address was found", context);
                        }
                    }
                    #endregion
                    //#### PROCESS END ####
                }

                catch (Exception ex)
                {
                    // Combines the exception message with the full inner exception string, which
                    // includes its type and stack trace, when one exists.
                    string output = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        output += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", output, context);
                    // Without StopOnError the activity completes normally after tracking the
                    // message.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(output); }
                }
            }
        }
        #endregion
    }
}

/*
 * Looks up one IPv4 address inside a network through a stored Infoblox connection and returns
 * every property of the matching record as key/value strings. Execute validates the two text
 * inputs, sends a GET query filtered by network and ip_address, and reads the first record of the
 * reply. Each JSON property becomes one pair, with the _ref value cut down to its identifier part.
 * The list goes to Output and, when TrackOutputs is Yes, to TrackData one entry per pair. Any
 * failure during lookup or conversion turns into one fixed not-found error, which the outer
 * handler reports and, with StopOnError, rethrows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.Infoblox.Classes;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.Infoblox.Designers;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Infoblox.Activities
{
    [CustomDescription("Returns information about the input Gateway Address")]
    [ActivityTreePath("Flowster Solutions/Network/Infoblox")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Get Gateway Address Information")]
    [Designer(typeof(GetGatewayAddressDesigner))]
    public sealed class GetGatewayAddress : RALVIDORActivityBase
    {
        #region Constructor
        public GetGatewayAddress()
        {
        }
        #endregion

        #region Activity Parameters
        #region Input
        /// <summary>
        /// Execute casts this to PersistableInfobloxConnection; a bound value of another type fails
        /// there with an InvalidCastException that the outer handler reports.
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
        /// Used as the network filter of the ipv4address query and concatenated without URL
        /// encoding.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Network")]
        [Description("Enter the Network Area where the IP Address can be found. E.g. '10.10.0.0'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SpecifiedNetwork { get; set; }
        /// <summary>
        /// Added as the ip_address filter; this value and the network must both be non-blank, or
        /// Execute stops before calling the service.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("IP Address")]
        [Description("Enter the Gateway IP Address")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SpecifieIPAddress { get; set; }
        #endregion

        #region Output

        /// <summary>
        /// Entries follow the property order of the returned JSON object, and properties whose
        /// conversion throws are left out, so the list can hold fewer keys than the description
        /// names.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a list of KeyValuePairs containing the property names and values for the specified Gateway Address. Available keys are: '_ref', 'ip_address', 'is_conflict', 'mac_address', 'names', 'network', 'network_view', 'objects', 'status', 'types', 'usage'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, string>>> Output { get; set; }
        #endregion
        #endregion

        #region On Execute
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //#### Check out all Input/Output and other parameters #####
                    #region Check Parameters
                    if (string.IsNullOrWhiteSpace(SpecifiedNetwork.Get(context))) { throw new Exception("Please specify a valid Network Name"); }
                    // The blank checks run before any service call, and their exceptions reach the
                    // outer handler with their own message.
                    if (string.IsNullOrWhiteSpace(SpecifieIPAddress.Get(context))) { throw new Exception("Please specify a valid IP Address"); }
                    //#### PARAMETERS END ####
                    #endregion

                    var m_connection = (PersistableInfobloxConnection)Session.Get(context);
                    //#### PROCESS START ####
                    #region Process
                    try
                    {
                        string aux = "&ip_address=" + SpecifieIPAddress.Get(context);
                        // Only the first element of the returned array is read; an empty array
                        // throws, and the catch-all below turns that into the not-found error.
                        var outputJobj = JToken.Parse(Classes.Infoblox.Invoke(m_connection, "ipv4address?network=" + SpecifiedNetwork.Get(context)+aux, "GET", null))[0].Value<JObject>();
                        List<KeyValuePair<string, string>> GWConfig = new List<KeyValuePair<string, string>>();
                        foreach (KeyValuePair<string, JToken> Config in outputJobj)
                        {
                            // A property that fails to convert, such as a _ref without '/', is
                            // skipped silently instead of ending the whole list.
                            try
                            {
                                if (Config.Key == "_ref")
                                {
                                    string ref_ = Config.Value.ToString().Split('/')[1].Split(':')[0];
                                    GWConfig.Add(new KeyValuePair<string, string>(Config.Key, ref_));
                                }
                                else
                                {
                                    // JToken.ToString gives plain text for string values and
                                    // indented JSON for arrays or objects such as names or types.
                                    GWConfig.Add(new KeyValuePair<string, string>(Config.Key, Config.Value.ToString()));
                                }
                            }
                            catch
                            {
                            }
                        }
                        Output.Set(context, GWConfig);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            int i = 0;
                            foreach (KeyValuePair<string, string> Config in GWConfig)
                            {
                                TrackData("Output[" + i.ToString() + "]", Config.Key + ":" + Config.Value, context);
                                i++;
                            }
                        }
                    }
                    catch
                    {
                        // Replaces every failure in this block, including connection and parsing
                        // errors, with one message; the original is not kept as the inner
                        // exception, so the handler below has no extra detail to add.
                        throw new Exception("The specified IP Address could not be found in the given Network");
                    }
                    #endregion
                    //#### PROCESS END ####
                }

                catch (Exception ex)
                {
                    // The message built here is both tracked and, when StopOnError is Yes, used as
                    // the text of the rethrown exception.
                    string output = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        output += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", output, context);
                    // With StopOnError off, the activity ends normally and Output stays unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(output); }
                }
            }
        }
        #endregion
    }
}

/*
 * Looks up one IPv4 address in an Infoblox network and returns its fields as key/value pairs.
 * Execute checks that the network and IP inputs are not blank, then sends a GET for ipv4address
 * filtered by network, ip_address and usage=DNS through Classes.Infoblox.Invoke. It takes the
 * first object in the returned JSON and flattens that object's top-level properties into strings.
 * The list is written to Output, and each pair is logged when TrackOutputs is Yes. Failures are
 * logged and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.Infoblox.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Infoblox.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Infoblox.Activities
{
    #region Activity Attributes

    [CustomDescription("Gets the specified DNS Address from a given Network Area")]
    [ActivityTreePath(@"Flowster Solutions/Network/Infoblox")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Get DNS Address")]
    [Designer(typeof(GetDnsAddressDesigner))]

    #endregion

    public sealed class GetDnsAddress : RALVIDORActivityBase
    {
        public GetDnsAddress()
        {
        }
        #region Parameters

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Infoblox Connection. The Output from Connect To Infoblox activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Network")]
        [Description("Enter the Network Area where the IP Address can be found. E.g. '10.10.0.0'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SpecifiedNetwork { get; set; }
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("IP Address")]
        [Description("Enter the IP Address")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SpecifieIPAddress { get; set; }

        #endregion

        #region Results

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a list of KeyValuePairs containing the property names and values for the specified DNS Address. Available keys are: '_ref', 'ip_address', 'is_conflict', 'mac_address', 'names', 'network', 'network_view', 'objects', 'status', 'types', 'usage'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, string>>> Output { get; set; }

        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // These checks sit outside the inner try, so their messages reach the outer
                    // handler unchanged instead of being replaced by the not-found text.
                    if (string.IsNullOrWhiteSpace(SpecifiedNetwork.Get(context)))
                    {
                        throw new Exception("Please specify a valid Network Name");
                    }
                    if (string.IsNullOrWhiteSpace(SpecifieIPAddress.Get(context)))
                    {
                        throw new Exception("Please specify a valid IP Address");
                    }
                    PersistableInfobloxConnection conn = (PersistableInfobloxConnection)Session.Get(context);
                    try
                    {
                        string ipAddress = "";
                        ipAddress = $"&ip_address={SpecifieIPAddress.Get(context)}";
                        // Invoke returns the response as text. It is parsed and only its first
                        // element is kept, so if several records match, the rest are ignored.
                        JObject jsonResult = JToken.Parse(Classes.Infoblox.Invoke(conn, $"ipv4address?network={SpecifiedNetwork.Get(context)}{ipAddress}&usage=DNS", "GET")).FirstOrDefault().Value<JObject>();
                        List<KeyValuePair<string, string>> exportedAddress = new List<KeyValuePair<string, string>>();
                        foreach (KeyValuePair<string, JToken> item in jsonResult)
                        {
                            try
                            {
                                // The _ref value is cut down to the text between the first '/' and
                                // the next ':', so a value of the form a/b:c yields b.
                                if (item.Key == "_ref")
                                {
                                    string hostname = item.Value.ToString().Split('/')[1].Split(':')[0];
                                    exportedAddress.Add(new KeyValuePair<string, string>(item.Key, hostname));
                                }
                                else
                                {
                                    // Other values use JToken.ToString, so an array such as names
                                    // comes out as its JSON text, not as a joined list.
                                    exportedAddress.Add(new KeyValuePair<string, string>(item.Key, item.Value.ToString()));
                                }
                            }
                            catch
                            {
                                // A property whose conversion throws, such as a _ref with no '/',
                                // is left out, and the loop moves on to the next property.
                                continue;
                            }
                        }
                        Output.Set(context, exportedAddress);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Each pair is logged under the label Output[i] with the value
                            // key:value, numbered from 0 in list order.
                            int index = 0;
                            foreach (KeyValuePair<string, string> item in exportedAddress)
                            {
                                TrackData($"Output[{index.ToString()}]", item.Key + ":" + item.Value, context);
                                index = index + 1;
                            }
                        }
                    }
                    catch 
                    {
                        // Any exception in the inner block is replaced by this message, whether it
                        // comes from the request, the parsing or reading the first element. The
                        // new exception carries no inner exception, so the outer handler adds no
                        // extra info.
                        throw new Exception("The specified IP Address could not be found in the given Network");
                    }
                }
                catch (Exception ex)
                {
                    // Builds the error text, logs it with an empty label and rethrows a new
                    // exception only when StopOnError is Yes. On this path Output is never set.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", message, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }
    }
}

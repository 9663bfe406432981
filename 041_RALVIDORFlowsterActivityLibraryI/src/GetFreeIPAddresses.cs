/*
 * Asks Infoblox for a number of unused addresses in one network and returns them as a list. A GET
 * on network, filtered by the given address, finds the network's _ref. The id cut from that _ref
 * addresses a POST that calls next_available_ip with a JSON body holding the count, and the "ips"
 * array of the reply becomes Output. Both calls share the connection from Session. Errors are
 * caught at two levels: the inner catch covers the WAPI calls and the parsing, and the outer catch
 * covers the input check and the connection cast.
 */
using RALVIDOR.Flowster.ActivityLibrary.Infoblox.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Infoblox.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Infoblox.Activities
{
    [DisplayName("Get Free IP Addresses")]
    [CustomDescription("Gets the next free IP Addresses as List in the given Newtork Area")]
    [ActivityTreePath("Flowster Solutions/Network/Infoblox")]
    [Designer(typeof(GetFreeIPAddressDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    public sealed class GetFreeIPAddresses : RALVIDORActivityBase
    {
        public GetFreeIPAddresses()
        {
            // The default count is one; the int converts implicitly to a literal InArgument.
            IPAddressCount = 1;
        }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Infoblox Connection. The Output from Connect To Infoblox activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Network")]
        [Description("Enter the Network Area where to search the free IP Address. E.g. '10.10.0.0'")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SpecifiedNetwork { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Requested IP Addresses")]
        [Description("Count of Returned free IP Addresses")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> IPAddressCount { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the free IP Address")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Only the network is checked; IPAddressCount is sent as given.
                    if (string.IsNullOrWhiteSpace(SpecifiedNetwork.Get(context)))
                    {
                        throw new Exception("Please specify a valid Network Name");
                    }

                    PersistableInfobloxConnection connection = (PersistableInfobloxConnection)Session.Get(context);

                    try
                    {
                        string str = "";

                        try
                        {
                            // Any failure of this lookup is replaced by a not-found message, so
                            // the original error text is lost.
                            str = Classes.Infoblox.Invoke(connection, "network?network=" + SpecifiedNetwork.Get(context), "GET");
                        }
                        catch
                        {
                            throw new Exception("The specified network could not be found");
                        }

                        JToken jToken;
                        // The reply is an array of matching networks and only the first is used;
                        // an empty array makes the indexer throw into the inner catch, and a first
                        // entry without _ref skips the POST and leaves Output unset.
                        if (JToken.Parse(str)[0].Value<JObject>().TryGetValue("_ref", out jToken))
                        {
                            string networkid = jToken.Value<string>().Split('/')[1].Split(':')[0];

                            // Builds the POST body; a count of 3 serializes to {"num":3}.
                            string le = JsonConvert.SerializeObject(new JObject(new JProperty("num", this.IPAddressCount.Get(context))));

                            str = "";

                            str = Classes.Infoblox.Invoke(connection, "network/" + networkid + "?_function=next_available_ip", "POST", le);

                            // Output holds exactly the addresses listed in the reply's "ips"
                            // array, converted to strings.
                            List<string> FreeIPList = JToken.Parse(str)["ips"].Value<JArray>().ToObject<List<string>>();

                            Output.Set(context, FreeIPList);

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                // Each address is tracked as its own Output entry.
                                foreach (string s in FreeIPList)
                                {
                                    TrackData("Output", s, context);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        string trackMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                        if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        {
                            trackMessage += "\n" + "Additional error info: \"" + ex.InnerException.ToString() + "\"";
                        }

                        this.TrackData("", trackMessage, context);

                        // Throwing from this catch passes into the outer catch, which tracks the
                        // message again, wraps it once more and throws it out of the activity.
                        if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        {
                            throw new Exception(trackMessage);
                        }

                        // Reached only when StopOnError is off, and Output stays unset on this
                        // path.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "No free IP Address was found", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    string trackMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        trackMessage += "\n" + "Additional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", trackMessage, context);

                    // This throw leaves the activity; it also carries exceptions rethrown by the
                    // inner catch.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(trackMessage);
                    }
                }
            }
        }
    }
}

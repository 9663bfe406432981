/*
 * Lists the IP addresses that Infoblox records with DNS usage in one network. Execute requires a
 * non-blank network, sends a GET for ipv4address filtered by network and usage=DNS, and collects
 * the ip_address field of each element in the returned JSON. When TrackOutputs is Yes the
 * addresses are logged one by one, and then the list is written to Output. Errors are logged and
 * rethrown only when StopOnError is Yes.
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

    [CustomDescription("Lists all the DNS Addresses from the specified Network Area")]
    [ActivityTreePath(@"Flowster Solutions/Network/Infoblox")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("List DNS Addresses")]
    [Designer(typeof(ListDnsAddressesDesigner))]

    #endregion

    public sealed class ListDnsAddresses : RALVIDORActivityBase
    {
        public ListDnsAddresses()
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
        [Description("Enter the Network Area. E.g. '10.10.0.0'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SpecifiedNetwork { get; set; }

        #endregion

        #region Results

        /// <summary>
        /// Addresses appear in response order; an empty response array gives an empty list.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a list of all the DNS Addresses for the given Network Area")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> Output { get; set; }

        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A blank network fails before any request is made.
                    if (string.IsNullOrWhiteSpace(SpecifiedNetwork.Get(context)))
                    {
                        throw new Exception("Please specify a valid Network Name");
                    }
                    List<string> exportedAddresses = new List<string>();
                    // The cast, the request and the parse run in one expression inside the outer
                    // try. A bad connection value or a failed request therefore goes straight to
                    // the outer handler with its own message. Iterating the parsed token walks the
                    // elements of the returned array.
                    foreach (JToken parsedJson in JToken.Parse(Classes.Infoblox.Invoke(((PersistableInfobloxConnection)Session.Get(context)), $"ipv4address?network={SpecifiedNetwork.Get(context)}&usage=DNS", "GET")))
                    {
                        try
                        {
                            // Value<string> returns null for a missing ip_address instead of
                            // throwing, so such an element adds a null entry. Only an element
                            // whose read throws is skipped.
                            exportedAddresses.Add(parsedJson.Value<string>("ip_address"));
                        }
                        catch
                        {
                            continue;
                        }
                    }
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Entries are logged as Output[0], Output[1] and so on, one per address,
                        // before Output is assigned.
                        int index = 0;
                        foreach (string item in exportedAddresses)
                        {
                            TrackData($"Output[{index.ToString()}]", item, context);
                            index = index + 1;
                        }
                    }
                    // Output is set only when the whole block succeeds; after an error it is left
                    // unset.
                    Output.Set(context, exportedAddresses);
                }
                catch (Exception ex)
                {
                    // Wraps the message and any inner exception text, logs it with an empty label,
                    // and rethrows only when StopOnError is Yes. Otherwise the activity finishes
                    // without output.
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

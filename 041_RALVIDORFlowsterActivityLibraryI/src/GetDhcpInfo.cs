/*
 * Reports whether DHCP is enabled for one Infoblox network. Execute requires a non-blank network
 * and sends a GET for network, filtered by that address, with only the disable field returned. It
 * reads disable from the first result and writes its negation to Output. Tracking and error
 * handling follow the same Enabled, TrackOutputs and StopOnError settings as the other Infoblox
 * activities.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.PropertyEditing;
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

    [CustomDescription("Gets information about DHCP enabled or not for the specified Network")]
    [ActivityTreePath(@"Flowster Solutions/Network/Infoblox")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Get Dhcp Info")]
    [Designer(typeof(GetDhcpInfoDesigner))]

    #endregion

    public sealed class GetDhcpInfo : RALVIDORActivityBase
    {
        public GetDhcpInfo()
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
        /// True here means the network's disable field did not parse as true.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs True if DHCP is enabled, otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A blank network fails before any request is sent.
                    if (string.IsNullOrWhiteSpace(SpecifiedNetwork.Get(context)))
                    {
                        throw new Exception("Please specify a valid Network Name");
                    }
                    PersistableInfobloxConnection conn = (PersistableInfobloxConnection)Session.Get(context);
                    try
                    {
                        // Only the first element of the returned array is read. Value<string>
                        // turns a JSON boolean into text such as True, which bool.TryParse accepts
                        // regardless of case.
                        string dhcp_enabled_info = JToken.Parse(Classes.Infoblox.Invoke(conn, $"network?network={SpecifiedNetwork.Get(context)}&_return_fields=disable", "GET")).FirstOrDefault().Value<JObject>().Value<string>("disable");
                        bool Flag;
                        // The parse result is ignored, so a missing or unparseable disable leaves
                        // Flag false and Output becomes true. Example: disable true gives Output
                        // false, while disable false or absent gives Output true.
                        bool.TryParse(dhcp_enabled_info, out Flag);
                        Output.Set(context, !(Flag));
                    }
                    catch
                    {
                        // Any failure in the request, the parsing or the field lookup is replaced
                        // by this message, and the original exception is dropped.
                        throw new Exception("The specified Network could not be found in the given Network");
                    }
                    // Logging reads Output back from the context, so it runs only after the inner
                    // block has set it.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", Output.Get(context).ToString(), context);
                    }
                }
                catch (Exception ex)
                {
                    // Builds the error text from the message plus any inner exception, logs it,
                    // and rethrows only when StopOnError is Yes.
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

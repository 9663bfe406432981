/*
 * Returns the router addresses held in the options of one Infoblox network. Execute requires a
 * non-blank network and sends a GET for network with only its options returned. It finds the
 * option named routers in the first result and splits that option's comma-separated value into a
 * list. A missing network, options section or routers option gives an empty list rather than an
 * error. Logging and error handling follow the TrackOutputs and StopOnError settings.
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

    [CustomDescription("Lists all the Gateway Addresses from the specified Network Area")]
    [ActivityTreePath(@"Flowster Solutions/Network/Infoblox")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("List Gateway Addresses")]
    [Designer(typeof(ListGatewayAddressesDesigner))]

    #endregion

    public sealed class ListGatewayAddresses : RALVIDORActivityBase
    {
        public ListGatewayAddresses()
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

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a list of all the Gateway Addresses for the given Network Area")]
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
                    // Blank input stops the activity before the request is sent.
                    if (string.IsNullOrWhiteSpace(SpecifiedNetwork.Get(context)))
                    {
                        throw new Exception("Please specify a valid Network Name");
                    }
                    // Starts empty, so every path that finds no routers still outputs an empty
                    // list.
                    List<string> exportedAddresses = new List<string>();
                    //Retrieving Network info & its options section
                    JToken jsonResult = JToken.Parse(Classes.Infoblox.Invoke(((PersistableInfobloxConnection)Session.Get(context)), $"network?network={SpecifiedNetwork.Get(context)}&_return_fields=options", "GET")).FirstOrDefault();
                    // jsonResult is null when the response array is empty, and TryGetValue guards
                    // against a result that has no options property.
                    if (jsonResult != null && jsonResult.Value<JObject>().TryGetValue("options", out JToken gatewaySection))
                    {
                        //Retrieving Jtoken containing name: routers
                        JToken routersSection = gatewaySection.FirstOrDefault(f => f.Value<string>("name") == "routers");
                        // The FirstOrDefault above returns null when no option entry has the name
                        // routers.
                        if(routersSection != null)
                        {
                            exportedAddresses = routersSection.Value<string>("value").Split(',').ToList();
                        }
                    }
                    // Each address is logged as Output[i], counting from 0, before Output is
                    // assigned.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        int index = 0;
                        foreach (string item in exportedAddresses)
                        {
                            TrackData($"Output[{index.ToString()}]", item, context);
                            index = index + 1;
                        }
                    }
                    // Reached only when no exception occurred; the error path leaves Output unset.
                    Output.Set(context, exportedAddresses);
                }
                catch (Exception ex)
                {
                    // Composes the error text, including the inner exception when there is one,
                    // logs it under an empty label, and rethrows a new exception only when
                    // StopOnError is Yes.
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

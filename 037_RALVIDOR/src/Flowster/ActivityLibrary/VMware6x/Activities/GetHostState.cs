/*
 * Reads the power state of one ESX host and writes it to a workflow output. Execute turns the
 * bound connection into a VMwareSVC.Connect, builds a host reference either directly from an ID or
 * through an IP search, fetches the host view, and sets OutputPowerState from its runtime data.
 * Tracking, timing and the error policy are driven by the base-class switches Enabled,
 * TrackOutputs and StopOnError. A failure is therefore either tracked and swallowed or rethrown
 * with a formatted message.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

using VMware.Vim;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Get Host State")]
    [CustomDescriptionAttribute("Gets the specified host's state")]
    [ActivityTreePath(@"Flowster Solutions/Server virtualization/VMware/VMware6x/Host")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers.GetHostStateDesigner))]
    public sealed class GetHostState : RALVIDORActivityBase
    {
        public GetHostState()
            : base()
        {
        }
        /// <summary>
        /// Holds whatever the connect activity produced; Execute only hands it to
        /// PersistanceConnectionCheck and CloseConnection and never reads it directly.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        public InArgument<Object> connection { get; set; }
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [DisplayName("HostIP")]
        [Description("Enter the Host IP")]
        public InArgument<string> Location { get; set; }

        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        public InArgument<string> LocationID { get; set; }
        [Category("Read-Only Output")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Output Power State")]
        [Description("Outputs the power state for the specified host")]
        public OutArgument<string> OutputPowerState { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Runs only when Enabled equals the Yes text of YesNoEditor; otherwise the activity
            // completes with no output set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime start = DateTime.Now;
                    // Resolves the bound value into a usable connection; the same bound value is
                    // passed to CloseConnection again at the end.
                    RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.VMwareSVC.Connect vmplainCon = RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference SIC = vmplainCon.sic.SearchIndex;
                    VMware.Vim.ManagedObjectReference hostRef = new ManagedObjectReference();
                    // A non-empty ID builds the reference by hand without any lookup, and Location
                    // is never read. For example, "host-42" gives Type HostSystem and Value
                    // host-42. Whether that host exists is only discovered when GetView runs.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != String.Empty)
                    {
                        hostRef.Type = "HostSystem";
                        hostRef.Value = LocationID.Get(context);
                    }
                    else
                    {
                        if (Location.Get(context) == null || Location.Get(context) == String.Empty)
                            throw new Exception("The specified location is invalid or it was not found.");
                        hostRef = RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.VMwareSVC.findByIp(vmplainCon.client, null, Location.Get(context), false);
                    }
                    // A hand-built ID reference is never null here, so this check only catches an
                    // IP search that returned no reference.
                    if (hostRef == null)
                    {
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // The view is cast to HostSystem, so the reference must point at a host.
                    VMware.Vim.HostSystem host = (HostSystem)vmplainCon.client.GetView(hostRef, null);

                    // Stores the enum name as text, for example poweredOn.
                    string outPowerState = host.Runtime.PowerState.ToString();
                    OutputPowerState.Set(context, outPowerState);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Output", outPowerState, context);

                    // Elapsed time is tracked whatever TrackOutputs says. A run of 2.5 seconds
                    // logs "benchmark: 2.5 seconds", with the number formatted by the current
                    // culture.
                    DateTime stop = DateTime.Now;
                    double time = (stop - start).TotalSeconds;
                    TrackData("", "benchmark: " + time.ToString() + " seconds", context);
                    RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Utils.CloseConnection(connection.Get(context), vmplainCon);
                }
                catch (Exception ex)
                {
                    // Every failure above ends up here, including the two missing-location
                    // exceptions. The message quotes ex.Message and, when the inner exception has
                    // text, adds its full ToString on a second line.
                    String msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", msg, context);
                    // With StopOnError set to Yes, the formatted message propagates out of Execute
                    // as a new Exception. Otherwise the error is only tracked and OutputPowerState
                    // stays unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(msg);
                }

            }
        }

    }
}

/*
 * Adds one iSCSI send target, a storage server address with an optional TCP port, to a host's
 * Internet SCSI adapter through the vSphere API, as a workflow activity. Execute picks the host by
 * ID or by an IP lookup. It then reads the host's storage system view, builds the target from the
 * arguments and calls AddInternetScsiSendTargets for the named device. Nothing runs unless Enabled
 * is Yes. Any failure is caught and tracked as text, and it is rethrown only when StopOnError is
 * Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using VMware.Vim;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Send Target Server")]
    [CustomDescriptionAttribute("Adds the new SCSI send target server")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware6x/Host")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(AddScsiSendTargetDesigner))]
    public sealed class AddScsiSendTargetServer : RALVIDORActivityBase
    {
        public AddScsiSendTargetServer()
        {
            // Port starts at 3260 so a new activity already has the usual iSCSI port; Execute
            // sends a port only when the value is not zero.
            Port = 3260;
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        public InArgument<object> connection { get; set; }


        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostIP")]
        [Description("Enter the Host IP")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        public InArgument<string> Location { get; set; }


        /// <summary>
        /// In Execute a non-empty LocationID wins over Location, so the IP lookup runs only when no
        /// ID is given.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        public InArgument<string> LocationID { get; set; }


        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("iSCSI Server")]
        [Description("Specify the IP address or hostname of the storage device")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        public InArgument<string> Address { get; set; }


        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Parent")]
        [Description("Specify the device Name of the host bus adapter from which settings can be inherited")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        public InArgument<string> Parent { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Device")]
        [Description("Specify the device of the Internet SCSI HBA adapter")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        public InArgument<string> Device { get; set; }


        /// <summary>
        /// A value of 0 leaves Port unset on the target that is sent, rather than sending port 0.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Port")]
        [Description("Specify the TCP port of the storage device. If not specified, the standard default of 3260 is used")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        public InArgument<int> Port { get; set; }

        /// <summary>
        /// Set to true only after AddInternetScsiSendTargets returns; the error path does not write
        /// it.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the result status")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public OutArgument<bool> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string with "Yes"; any other value makes Execute do
            // nothing, and Output stays unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Classes.VMwareSVC.Connect vmclient;
                    // Gets the client from the connection argument; the same argument value is
                    // handed to CloseConnection once the work is done.
                    vmclient = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference sourceHost = new ManagedObjectReference();
                    ManagedObjectReference hostMOR = new ManagedObjectReference();
                    var objSearch = vmclient.sic.SearchIndex;

                    if ((LocationID.Get(context) != null) && LocationID.Get(context) != string.Empty)
                    {
                        //Only Host Id is parsed
                        hostMOR.Type = "HostSystem";
                        hostMOR.Value = LocationID.Get(context);
                    }
                    else if (Location.Get(context) != null && Location.Get(context) != string.Empty)
                    {
                        // No Host ID so try Host IP
                        hostMOR = Classes.VMwareSVC.findByIp(vmclient.client, null, Location.Get(context), false);
                    }
                    else
                    {
                        // With neither an ID nor an IP there is no host to act on; the outer catch
                        // turns this into tracked error text.
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // Only the IP branch can leave hostMOR null, when findByIp finds no host for
                    // the address.
                    if (hostMOR == null)
                    {
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }
                    // The host view is needed only to reach ConfigManager.StorageSystem, which is
                    // a reference; the second GetView turns it into a HostStorageSystem whose
                    // method sends the request.
                    var HostSystem = (VMware.Vim.HostSystem)vmclient.client.GetView(hostMOR, null);
                    var _hostStorageSystem = HostSystem.ConfigManager.StorageSystem;

                    ManagedObjectReference storSysFe = (ManagedObjectReference)_hostStorageSystem;
                    HostStorageSystem binding = (HostStorageSystem)vmclient.client.GetView(storSysFe, null);
                    HostInternetScsiHbaSendTarget target = new HostInternetScsiHbaSendTarget()
                    {
                        Address = Address.Get(context),
                        Parent = Parent.Get(context),
                    };
                    // Port 0, whether entered or given by an expression, means no port is set on
                    // the target.
                    if (Port.Get(context) != 0)
                    {
                        target.Port = Port.Get(context);
                    }
                    
                    
                    // Device names the iSCSI adapter on that host that gets the target; the array
                    // always holds exactly this one target.
                    binding.AddInternetScsiSendTargets(Device.Get(context), new HostInternetScsiHbaSendTarget[]
                    {
                        target
                    });
                    Output.Set(context, true);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "The set operation succeeded", context);
                    }


                    // When connecting using the pipeline there is no need to close the connection so we return to facilitate persistance.
                    // To close a persistance connection please use the Close Connection Activity

                    Classes.Utils.CloseConnection(connection.Get(context), vmclient);

                }
                catch (Exception ex)
                {
                    // Builds one message from the exception; the inner exception is added with its
                    // full ToString, so stack text can appear in the tracked output.
                    string errorText = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errorText += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", errorText, context);

                    // Rethrowing a new exception faults the workflow with the combined text;
                    // otherwise the activity completes with only the tracked message, and Output
                    // is left unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorText);
                    }
                }
            }
        }
    }
}

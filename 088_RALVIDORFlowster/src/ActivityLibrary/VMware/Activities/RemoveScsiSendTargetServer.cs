/*
 * Removes one iSCSI send-target entry, an address with an optional port, from a named HBA device
 * on a VMware host. Execute resolves the host by explicit ID or by an IP lookup through the search
 * index. It reads the host's configManager property to reach its storage system, then calls
 * RemoveInternetScsiSendTargets with a one-element target array. Output is set true after that
 * call returns and false in the catch block. StopOnError decides whether the caught error is
 * rethrown to the workflow.
 */
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using System.Security;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Remove Target Entry")]
    [CustomDescriptionAttribute("Removes send target entries from the host bus adapter descovery list")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware5x/Host")]
    [ShowInToolbox(false)]
    [Designer(typeof(RemoveScsiTargetDesigner))]
    public sealed class RemoveScsiSendTargetServer : RALVIDORActivityBase
    {
        public RemoveScsiSendTargetServer()
            : base()
        {
            // Preset to the standard iSCSI port; a value of 0 at run time means no port is sent at
            // all.
            Port = 3260;
        }

        #region Arguments
        /// <summary>
        /// Converted to a session by PersistanceConnectionCheck at the start and passed with that
        /// session to CloseConnection after a successful removal.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostIP")]
        [Description("Enter the Host IP")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// Takes precedence over Location whenever it is non-empty, and is used as the HostSystem
        /// value without a lookup.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        /// <summary>
        /// Copied into the send target unchanged, without format checks.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("iSCSI Server")]
        [Description("Specify the IP address or hostname of the storage device")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Address { get; set; }

        /// <summary>
        /// Passed as the device name argument of RemoveInternetScsiSendTargets.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Device")]
        [Description("Specify the device of the Internet SCSI HBA adapter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Device { get; set; }

        /// <summary>
        /// Zero leaves portSpecified false, so the request carries no port value.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Port")]
        [Description("Specify the TCP port of the storage device. If not specified, the standard default of 3260 is used")]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<int> Port { get; set; }
        #endregion

        #region Out arguments
        /// <summary>
        /// True once the removal call returns without throwing; false when any step, including the
        /// host lookup, throws.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the result status")]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    VMwareSVC.Connect svc = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    //  VMware objects.
                    VimApi25.ManagedObjectReference seachInd = new VimApi25.ManagedObjectReference();
                    VimApi25.ManagedObjectReference host = new VimApi25.ManagedObjectReference();
                    seachInd = svc.sic.searchIndex;

                    // An ID wins over an IP; with neither set, the run fails before any server
                    // call is made.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                    {
                        host.type = "HostSystem";
                        host.Value = LocationID.Get(context);
                    }
                    else if (Location.Get(context) != null && Location.Get(context) != string.Empty)
                        host = svc.service.FindByIp(seachInd, null, Location.Get(context), false);
                    else
                        throw new Exception("The specified location is invalid or it was not found.");

                    // FindByIp yields null for an unknown IP; this path tracks a message here, and
                    // the catch block tracks a second one.
                    if (host == null)
                    {
                        this.TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // The configManager property is fetched from the host and cast to
                    // HostConfigManager; its storageSystem reference is the object that the
                    // removal call acts on.
                    VimApi25.ManagedObjectReference storageSystem = ((VimApi25.HostConfigManager)VMwareSVC.getObjectProperty(svc, host, "configManager")).storageSystem;

                    VimApi25.HostInternetScsiHbaSendTarget sendTarget = new VimApi25.HostInternetScsiHbaSendTarget();
                    sendTarget.address = Address.Get(context);

                    // For example, Port 3260 gives portSpecified true and port 3260, while Port 0
                    // gives portSpecified false, so XML serialization leaves the port element out
                    // of the request.
                    if (Port.Get(context) != 0)
                    {
                        sendTarget.portSpecified = true;
                        sendTarget.port = Port.Get(context);
                    }
                    else
                        sendTarget.portSpecified = false;

                    // The API takes an array of targets; this one holds a single entry, so one
                    // target is removed per run.
                    VimApi25.HostInternetScsiHbaSendTarget[] hostInternetScsiHbaSendTargetArray = new VimApi25.HostInternetScsiHbaSendTarget[1];
                    hostInternetScsiHbaSendTargetArray[0] = sendTarget;
                    
                    svc.service.RemoveInternetScsiSendTargets(storageSystem, Device.Get(context), hostInternetScsiHbaSendTargetArray);


                    // Set only after the removal call has returned, so true means the server
                    // accepted the request.
                    Output.Set(context, true);
                    if (TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        this.TrackData("", "The Target has been removed", context);


                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), svc);
                }
                catch (Exception ex)
                {
                    // Set before the error is tracked or rethrown, so a bound variable reads false
                    // even when StopOnError ends the workflow.
                    Output.Set(context, false);

                    // The inner exception is appended with its full ToString output, which
                    // includes its stack trace.
                    string exceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        exceptionMessage = exceptionMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    this.TrackData("", exceptionMessage, context);

                    // Any value other than Yes keeps the workflow running after the error has been
                    // tracked.
                    if (StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(exceptionMessage);
                }
            }
        }
    }
}

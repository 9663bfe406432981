/*
 * Starts a storage rescan on one ESX host through its host storage system: the host bus adapters,
 * the VMFS volumes, or both. Execute resolves the host the same way as the ISO listing, either
 * from a HostSystem ID or by an IP lookup, and then reads configManager.storageSystem. Depending
 * on RescanType it calls RescanAllHba, RescanVmfs or both. These are direct, non-task calls, and
 * Output is set to true once they return. Any exception goes to the catch block, which tracks the
 * message and rethrows only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using VimApi25;
using System.Activities.Presentation.PropertyEditing;
using System.Diagnostics.CodeAnalysis;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [DisplayName("Rescan adapters")]
    [CustomDescription("Rescans vmfs devices and all host bus adapters")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Host")]
    [ShowInToolbox(false)]
    [Designer(typeof(RescanStorageAdaptersDesigner))]
    public sealed class RescanStorageAdapters : RALVIDORActivityBase
    {
        #region RescanStorageAdapters
        public RescanStorageAdapters()
            : base()
        {
            // Defaults to the name of the All member, so a newly placed activity rescans adapters
            // and VMFS unless the property is changed.
            RescanType = RescanStorageAdaptersEditor.RescanType.All.ToString();
        }
        #endregion

        #region Public properties
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.Object> connection { get; set; }

        /// <summary>
        /// Used for an IP lookup only when HostID is null or empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostIP")]
        [Description("Enter the Host IP")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// Takes priority over HostIP; the ID becomes a HostSystem reference without any server
        /// check.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        /// <summary>
        /// Compared as a string against the editor's enum member names; any text other than All or
        /// StorageDevices falls through to the VMFS-only branch, and an unset value makes Equals
        /// throw into the catch block.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Rescan")]
        [Description("Specify the desired rescan type")]
        [EditorAttribute(typeof(RescanStorageAdaptersEditor), typeof(ExtendedPropertyValueEditor))] 
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> RescanType { get; set; }

        /// <summary>
        /// True once the rescan calls have returned; on an exception it is not set.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the resulting status")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        #endregion

        #region Protected methods
        protected override void Execute(NativeActivityContext context)
        {
            // The flag is compared as a string against "Yes"; when disabled nothing runs and
            // Output stays unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    bool result = false;
                    VMwareSVC.Connect sic = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference searchIndex = new ManagedObjectReference();
                    ManagedObjectReference mor_host = new ManagedObjectReference();

                    searchIndex = sic.sic.searchIndex;

                    // Find the host
                    if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                    {
                        // The reference is built locally from the ID, so this branch never yields
                        // null.
                        mor_host.type = "HostSystem";
                        mor_host.Value = LocationID.Get(context);
                    }
                    else
                    {
                        if (Location.Get(context) != null && Location.Get(context) != string.Empty)
                        {
                            // A null datacenter searches the whole inventory and false selects a
                            // host search; the result is null when no host matches the IP.
                            mor_host = sic.service.FindByIp(searchIndex, null, Location.Get(context), false);
                        }
                        else
                        {
                            throw new Exception("The specified location is invalid or it was not found.");
                        }
                    }

                    // Only the IP lookup path can produce null here.
                    if (mor_host == null)
                    {
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // Each rescan call below is sent to this storage system reference of the
                    // resolved host.
                    ManagedObjectReference storageSystem = ((HostConfigManager)VMwareSVC.getObjectProperty(sic, mor_host, "configManager")).storageSystem;
                    // For All, the adapters are rescanned first and the VMFS rescan runs second.
                    if (RescanType.Get(context).Equals(RescanStorageAdaptersEditor.RescanType.All.ToString()))
                    {
                        sic.service.RescanAllHba(storageSystem);
                        sic.service.RescanVmfs(storageSystem);
                    }
                    else if (RescanType.Get(context).Equals(RescanStorageAdaptersEditor.RescanType.StorageDevices.ToString()))
                    {
                        sic.service.RescanAllHba(storageSystem);
                    }
                    else
                    {
                        // Reached for the VMFS choice and for any value that matches neither of
                        // the names above.
                        sic.service.RescanVmfs(storageSystem);
                    }

                    // Reached only if the rescan calls returned without throwing.
                    result = true;
                    // Return the result and track output
                    Output.Set(context, result);
                    // With tracking on, the outcome is recorded under the name "Output".
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (result)
                        {
                            TrackData("Output", "Rescan completed", context);
                        }
                        else
                        {
                            TrackData("Output", "Rescan failed", context);
                        }
                    }

                    // Close the Web Service Connection if it's not persistent.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), sic);
                }
                catch (Exception ex)
                {
                    // The inner exception is appended through its full ToString, so its type and
                    // stack trace are included.
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", msg, context);

                    // When StopOnError is not Yes the activity finishes normally after tracking
                    // the message.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }
        #endregion
    }
}

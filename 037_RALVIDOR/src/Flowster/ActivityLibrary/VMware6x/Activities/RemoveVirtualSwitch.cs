/*
 * Deletes a virtual switch on one VMware host, optionally removing a named virtual network adapter
 * first, since a switch still used by an adapter cannot be removed. Execute checks the switch
 * name, resolves the host from a host ID or by IP lookup, then goes from the host view to its
 * network system view to issue the removals. Failures of the removal calls are caught locally and
 * become a "False" status. Validation and lookup failures fall through to the outer handler, which
 * tracks them and rethrows only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// Flowster activity for removing a Virtual Switch
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Remove Virtual Switch")]
    [CustomDescriptionAttribute("Removes the specified virtual switch")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Network")]
    [ShowInToolbox(true)]
    [Designer(typeof(RemoveVirtualSwitchDesigner))]
    public sealed class RemoveVirtualSwitch : RALVIDORActivityBase
    {
        /// <summary>
        /// Initializes a new instance of the "RemoveVirtualSwitch" class.
        /// </summary>
        public RemoveVirtualSwitch()
        {
        }

        #region properties

        /// <summary>
        /// VMware connection
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Host IP to search
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostIP")]
        [Description("Enter the Host IP")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// Host ID to search
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        /// <summary>
        /// Specifies the virtual switch Name
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VSwitch Name")]
        [Description("Specify the Name for the Virtual Switch to be deleted")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VSwitchName { get; set; }

        /// <summary>
        /// Specifies the Network adapter Name
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device Name")]
        [Description("Specify the Name for the Network adapter associated with the virtual switch (it can not delete the virtual switch if it is in use by a virtual Network adapter)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DeviceName { get; set; }

        /// <summary>
        /// Return value for this activity
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the result status")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }


        #endregion

        /// <summary>
        /// When implemented in a derived class, performs the execution of the activity
        /// </summary>
        /// <param name="context">Activity context</param>
        protected override void Execute(NativeActivityContext context)
        {
            // The body runs only when Enabled equals the name of the Yes enum member; otherwise
            // nothing happens and Output is never set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Checked before any connection work, with IsNullOrWhiteSpace, so a name of
                    // only spaces is rejected, unlike the host fields below, which reject only
                    // null or empty.
                    if (string.IsNullOrWhiteSpace(VSwitchName.Get(context)))
                    {
                        throw new Exception("Please specify a valid virtual switch Name");
                    }
                    // Result stays false and ErrorMessage empty unless the inner block below
                    // changes them.
                    bool Result = false;
                    string ErrorMessage = string.Empty;
                    // The same workflow argument is passed to CloseConnection at the end.
                    VMwareSVC.Connect VMwareConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference target = new ManagedObjectReference();

                    // A non-empty host ID takes precedence over the IP; the reference is built
                    // locally as a HostSystem without a server lookup, so this branch never yields
                    // null.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                    {
                        target.Type = "HostSystem";
                        target.Value = LocationID.Get(context);
                    }
                    else
                    {
                        // Without an ID, an IP is required; null or empty fails here, before any
                        // lookup.
                        if (Location.Get(context) == null || Location.Get(context) == string.Empty)
                        {
                            throw new Exception("The specified location is invalid or it was not found.");
                        }
                        // Replaces the empty reference with the lookup result, which the null
                        // check below guards.
                        target = VMwareSVC.findByIp(VMwareConnection.client, null, Location.Get(context), false);
                    }

                    // Only the IP path can arrive here with null; the message is tracked before
                    // throwing so it is recorded even when the outer handler suppresses the
                    // exception.
                    if (target == null)
                    {
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }
                    // This inner block separates removal failures from validation and lookup
                    // failures: anything thrown here produces a "False" status and a tracked
                    // message instead of an exception, whatever StopOnError says.
                    try
                    {
                        // The host view supplies ConfigManager.NetworkSystem, whose own view
                        // exposes the RemoveVirtualNic and RemoveVirtualSwitch calls. The adapter
                        // is removed first; if that call throws, the switch removal is not
                        // attempted.
                        HostConfigManager cfgMgr = ((HostSystem)VMwareConnection.client.GetView(target, null)).ConfigManager;
                        HostNetworkSystem NetSys = (HostNetworkSystem)VMwareConnection.client.GetView(cfgMgr.NetworkSystem, null);
                        // remove a network adapter if needed (a switch can not be removed if linked to a network adapter)
                        if (!string.IsNullOrWhiteSpace(DeviceName.Get(context)))
                            NetSys.RemoveVirtualNic(DeviceName.Get(context));
                        // remove the virtual switch
                        NetSys.RemoveVirtualSwitch(VSwitchName.Get(context));
                        // Set only after both removal calls have returned.
                        Result = true;
                    }
                    catch (Exception ex)
                    {
                        // Only the message is kept here, whereas the outer handler also appends
                        // the inner exception.
                        ErrorMessage = ex.Message;
                    }
                    // bool.ToString yields "True" or "False", so the status is one of those two
                    // strings.
                    Output.Set(context, Result.ToString());
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (Result)
                        {
                            TrackData("Output", "The virtual switch has been deleted", context);
                        }
                        else
                        {
                            // Holds the message of the exception caught in the inner block.
                            TrackData("Output", ErrorMessage, context);
                        }
                    }
                    // Also reached when a removal failed, because the inner catch absorbed that
                    // exception.
                    Classes.Utils.CloseConnection(connection.Get(context), VMwareConnection);
                }
                catch (Exception ex)
                {
                    // The message is wrapped in quotes, and the inner exception's full text is
                    // appended on a new line when present.
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error = error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", error, context);
                    // When StopOnError is not Yes the error is only tracked and the workflow
                    // continues with Output left unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
